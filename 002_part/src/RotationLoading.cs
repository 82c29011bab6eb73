/*
 * Spins the object every frame, then after five seconds loads the "title" scene.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class RotationLoading : MonoBehaviour
{
    public virtual void Start()
    {
        StartCoroutine_Auto(WaitLoading());
    }
    public virtual void Update()
    {
        // Turns one degree per frame, so spin speed follows frame rate.
        gameObject.transform.Rotate(0, 0, -1);
    }
    public virtual IEnumerator WaitLoading()
    {
        yield return new WaitForSeconds(5f);
        Application.LoadLevel("title");
    }
    public virtual void Main()
    {
    }
}
