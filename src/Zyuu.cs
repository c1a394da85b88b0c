/*
 * Destroys its own game object when OnAnimationFinish is called.
 */
using UnityEngine;

public class Zyuu : MonoBehaviour
{
    private void OnAnimationFinish()
    {
        Destroy( this.gameObject );
    }

}
