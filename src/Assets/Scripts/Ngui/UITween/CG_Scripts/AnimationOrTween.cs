namespace AnimationOrTween
{
    /// <summary>
    /// Direction that the tweening animations will play in.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// We're playing the animation in reverse.
        /// </summary>

        Reverse = -1,

        /// <summary>
        /// We don't know which direction the animation is playing (or the script doesn't care).
        /// </summary>

        Toggle = 0,

        /// <summary>
        /// The animation is playing in the forward direction.
        /// </summary>

        Forward = 1,
    }

    /// <summary>
    /// Condition used to determine if the target game object should be disabled at the end of the animation.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// Disable the gameObject at the end of the animation played in reverse.
        /// </summary>

        DisableAfterReverse = -1,

        /// <summary>
        /// Do not disable the gameObject at the end of the animation.
        /// </summary>

        DoNotDisable = 0,

        /// <summary>
        /// Disable the gameObject at the end of the animation played forward.
        /// </summary>

        DisableAfterForward = 1,
    }

    /// <summary>
    /// What to do if the target game object is currently disabled.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Will do nothing if the current state is disabled. Good for things that should not be shown when the game starts.
        /// </summary>

        DoNothing = 0,

        /// <summary>
        /// Will enable the game objects before performing the animation.
        /// </summary>

        EnableThenPlay = 1,
    }
}
