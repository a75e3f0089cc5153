/*
 * Turns this object about z in 90-degree steps while carrying Box, and between steps moves itself
 * vertically so that Box turns around a shifted pivot. Update eases the angle toward Rot.
 * ChangeRot, ChangeRot2 and Reload set Rot and start AddRotation. AddRotation waits, snaps the
 * angle, shifts the pivot and then calls one of them again, so the steps chain until Box is null.
 * Down selects +90 or -90 steps, and Loop counts steps against LoopNumber before Down flips.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class PivotBox : MonoBehaviour {
    public Transform Box; // Box Obj
    public float Speed = 2f; // Кароткость поворота
    public float Wait = 2f;

    public float CHangePos = 0.6f; // Изменение позиции всклу оси y

    public int LoopNumber = 4; // Количество 
    public bool Down;
    public bool Right;

    /// <summary>
    /// Target z angle in degrees. It is never wrapped, which LerpAngle tolerates.
    /// </summary>
    float Rot;
    int Loop;
    bool GetReload;
    /// <summary>
    /// Box is parked here while this object moves.
    /// </summary>
    Transform LevelRoot;
    public virtual void Start() {
        LevelRoot = transform.parent;
        if (!Down)
            ChangeRot();
        else
            ChangeRot2();
    }

	/// <summary>
	/// Closes a Speed * deltaTime fraction of the shortest gap to Rot each frame, about 3% with
	/// Speed 2 at 60 fps, so it never lands exactly on Rot.
	/// </summary>
	public virtual void Update () {
        Vector3 angle = transform.eulerAngles;
		angle.z = Mathf.LerpAngle (angle.z, Rot, Time.deltaTime * Speed);
        transform.eulerAngles = angle;
	}

    public virtual IEnumerator AddRotation() {
        if (Box == null)
            yield break;
        // After Reload the wait is skipped and the flag cleared.
        if (!GetReload)
            yield return new WaitForSeconds(Wait);
        else
            GetReload = false;
        // Snaps to the exact target that the easing never reaches.
        Vector3 angle = transform.eulerAngles;
        angle.z = Rot;
        transform.eulerAngles = angle;
        if (!Down)
            if (Loop < LoopNumber) {
                Loop++;
                if (Box == null)
                    yield break;
                // Detaching first keeps Box in place while the pivot moves. Reattaching afterwards
                // makes the next turn swing it around the new point, and each yield defers to the
                // next frame.
                Box.parent = LevelRoot;
                yield return null;
                // The shift is the reverse of the Down branch.
                if (!Right) {
                    float y = transform.position.y + CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                else {
                    float y = transform.position.y - CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                yield return null;
                if (Box == null)
                    yield break;
                Box.parent = transform;
                yield return null;
                ChangeRot();
            }
            else {
                // Because the next if tests Down again, the Down block also runs in this same pass
                // with Loop 0. It ends in ChangeRot2 when LoopNumber is positive.
                Down = true;
                Loop = 0;
                if (Box == null)
                    yield break;
                Box.parent = LevelRoot;
                yield return null;
                if (!Right) {
                    float y = transform.position.y + CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                else {
                    float y = transform.position.y - CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                yield return null;
                if (Box == null)
                    yield break;
                Box.parent = transform;
            }
        if (Down)
            if (Loop < LoopNumber) {
                Loop++;
                if (Box == null)
                    yield break;
                Box.parent = LevelRoot;
                yield return null;
                if (!Right) {
                    float y = transform.position.y - CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                else {
                    float y = transform.position.y + CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                yield return null;
                if (Box == null)
                    yield break;
                Box.parent = transform;
                yield return null;
                ChangeRot2();
            }
            else {
                // Reload restarts the pass with Rot unchanged and no wait, and that pass takes the
                // upward branch.
                Down = false;
                Loop = 0;
                if (Box == null)
                    yield break;
                Box.parent = LevelRoot;
                yield return null;
                if (!Right) {
                    float y = transform.position.y - CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                else {
                    float y = transform.position.y + CHangePos;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                }
                yield return null;
                if (Box == null)
                    yield break;
                Box.parent = transform;
                Reload();
            }
    }

    public virtual void Reload() {
        GetReload = true;
        StartCoroutine(AddRotation());
    }

    public virtual void ChangeRot() {
        Rot += 90;
        StartCoroutine(AddRotation());
    }

    public virtual void ChangeRot2() {
        Rot -= 90;
        StartCoroutine(AddRotation());
    }
}
