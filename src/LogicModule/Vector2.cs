using System;
namespace LogicModule
{
    /// <summary>
    /// A 2D column vector
    /// </summary>
    public struct b2Vec2
    {
        /// <summary>
        /// Construct using coordinates.
        /// </summary>
        public b2Vec2(int x_, int y_) { x = x_; y = y_; }

        public int x, y;
        public const float b2_pi = 3.14159274f;

        public const float kEpsilon = 0.00001F;

        /// <summary>
        /// A zero vector (0,0)
        /// </summary>
        public static b2Vec2 zero = new b2Vec2(0, 0);

        /// <summary>
        /// Set this vector to all zeros.
        /// </summary>
        public void SetZero()
        {
            x = 0;
            y = 0;
        }

        /// <summary>
        /// Set this vector to some specified coordinates.
        /// </summary>
        /// <param name="x_"></param>
        /// <param name="y_"></param>
        public void Set(int x_, int y_)
        {
            x = x_; y = y_;
        }

        /// <summary>
        /// Get the length of this vector (the norm)
        /// </summary>
        public int Length()
        {
            return (int)Math.Ceiling(Math.Sqrt((double)(x * x + y * y)));
        }

        /// <summary>
        /// Get the length squared. For performance, use this instead of
        /// b2Vec2.Length (if possible).
        /// </summary>
        public int LengthSquared()
        {
            return x * x + y * y;
        }

        /// <summary>
        /// Scale this vector to the given speed. Returns the original length.
        /// </summary>
        public int Normalize(int speed)
        {
            int length = Length();
            if (length <= 0)
            {
                return 0;
            }
            else
            {
                x = (x *speed) / length; 
                y = (y *speed) / length; 
                return length;
            }
        }

        /// <summary>
        /// Get the perpendicular vector (-y, x).
        /// </summary>
        /// <returns></returns>
        public b2Vec2 Skew()
        {
            return new b2Vec2(-y, x);
        }

        /// <summary>
        /// Give manhattan distance to another vector.
        /// </summary>
        public int Dist(b2Vec2 a)
        {
            return (Math.Abs(a.x - x) + Math.Abs(a.y - y));
          
        }
        public int XDist(b2Vec2 a)
        {
            return Math.Abs(a.x - x);
        }

        /// <summary>
        /// To String
        /// </summary> 
        public override string ToString()
        {
            return "(" + x + "," + y + ")";
        }


        /// <summary>
        /// Negate this vector.
        /// </summary>
        public static b2Vec2 operator -(b2Vec2 a)
        {
            a.Set(-a.x, -a.y);
            return a;
        }

        /// <summary>
        /// Add a vector to this vector.
        /// </summary>
        public static b2Vec2 operator +(b2Vec2 a, b2Vec2 b)
        {
            return new b2Vec2(a.x + b.x, a.y + b.y);
        }

        /// <summary>
        /// Subtract a vector from this vector.
        /// </summary>
        public static b2Vec2 operator -(b2Vec2 a, b2Vec2 b)
        {
            return new b2Vec2(a.x - b.x, a.y - b.y);
        }

        /// <summary>
        /// Multiply this vector by a scalar.
        /// </summary>
        public static b2Vec2 operator *(b2Vec2 a, int b)
        {
            return new b2Vec2(a.x * b, a.y * b);
        }
        public static b2Vec2 operator *(int b, b2Vec2 a)
        {
            return new b2Vec2(a.x * b, a.y * b);
        }


    }
}
