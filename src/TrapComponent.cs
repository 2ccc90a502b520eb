/*
 * MonoBehaviour version of Trap's trigger. Without DontRequireReceiver, Unity logs an error when
 * the target has no Dead method.
 */
using UnityEngine;

public class TrapComponent : MonoBehaviour
{

	#region Constants
	#endregion
	#region Help Functions

	void Update()
	{
		
	}

	#endregion
	#region Member Variables

	[SerializeField] private Trap.Effect effect;
    #endregion
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (effect != Trap.Effect.NONE)
            other.SendMessage("Dead", effect);
    }
}
