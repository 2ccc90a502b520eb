/*
 * Item whose 2D trigger sends "Dead" with its effect to anything entering, unless the effect is
 * NONE.
 */
using UnityEngine;

public class Trap : Item {
    public enum Effect
    {
        NONE,
        DEAD,
        BURN
    }
    [SerializeField] private Effect effect;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (effect != Effect.NONE)
            other.SendMessage("Dead", effect, SendMessageOptions.DontRequireReceiver);
    }
}
