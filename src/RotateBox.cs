/*
 * Turns this object another 90 degrees about z every Wait seconds, with Update easing toward Rot.
 * AddRotation and ChangeRot start each other, so the cycle never stops.
 */
using System.Collections;
using System;
using UnityEngine;

[Serializable]
public class RotateBox : MonoBehaviour
{
    public float Speed = 2f; // Кароткость поворота
    public float Wait = 2.0f;
    float Rot;
    public virtual void Start()
    {
        StartCoroutine(AddRotation());
    }
    public virtual void Update()
    {
        Vector3 angle = transform.eulerAngles;
        angle.z = Mathf.LerpAngle(angle.z, Rot, Time.deltaTime * Speed);
        transform.eulerAngles = angle;
    }
    public virtual IEnumerator AddRotation()
    {
        yield return new WaitForSeconds(Wait);
        ChangeRot();
    }

    public virtual void ChangeRot()
    {
        Rot += 90;
        StartCoroutine(AddRotation());
    }
}
