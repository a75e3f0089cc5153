using System;
using UnityEngine;

[Serializable]
public class Rotator : MonoBehaviour
{
    /// <summary>
    /// Degrees per second; with the default 100 a full turn takes 3.6 seconds.
    /// </summary>
    public int Speed;
    public Rotator()
    {
        Speed = 100;
    }
    // Use this for initialization
    public virtual void Start()
    {

    }

    // Update is called once per frame
    public virtual void Update()
    {
        Vector3 angle = transform.eulerAngles;
        angle.z += Speed * Time.deltaTime;
        transform.eulerAngles = angle;
    }
}
