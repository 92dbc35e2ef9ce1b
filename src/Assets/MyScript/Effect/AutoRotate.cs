/*
 * Spins its object every frame by a per-axis speed in degrees per second, scaled by the frame time
 * so the turn rate does not depend on frame rate.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {

	#region Public Variables
	#endregion // Public Variables

	#region Protected Variables

	[SerializeField]
	private Vector3 m_RotateSpeed;

	private Transform m_Trans;
    #endregion // Protected Variables

    #region Unity Methods

	void Start() {
		// Caches the transform once so Update does not fetch it every frame.
		m_Trans = transform;
	}
    
	void Update() {
		m_Trans.Rotate( m_RotateSpeed * Time.deltaTime );
	}	
    
    #endregion // Unity Methods

    #region Public Methods

    #endregion // Public Methods
}
