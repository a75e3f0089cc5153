/*
 * Spins a saw every frame and, when Move is set, shuttles it between two points around its start.
 * Start computes PosA and PosB, picks the first leg from Invers, waits FirstWait and starts
 * MoveState. MoveState slides along one axis until past its target, reverses Direction, waits Wait
 * and restarts itself through Moveable, so the back-and-forth never ends.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Saw : MonoBehaviour {
    public bool Move;
    public bool Horizontal; // Горизаонтальное\вертикальное движение
    public bool Rotate = true;
    public bool Invers;

    public Vector2 ChangePos; // Изменение позиции
    public float speed = 0.1f;
    public float Wait = 0.5f;
    public float FirstWait;

    Vector3 PosA; // Первая позиция
    Vector3 PosB; // Вторая позиция
    /// <summary>
    /// -1 heads for PosA (left or up), and 1 heads for PosB (right or down).
    /// </summary>
    int Direction = -1;

    public virtual IEnumerator Start() {
        // The points are symmetric around the start: with ChangePos (2, 0) and start x 5, PosA.x
        // is 3 and PosB.x is 7.
        PosA = new Vector3(transform.position.x - ChangePos.x, transform.position.y + ChangePos.y, transform.position.z);
        PosB = new Vector3(transform.position.x + ChangePos.x, transform.position.y - ChangePos.y, transform.position.z);
        if (Invers)
            Direction = 1;
        if (FirstWait > 0)
            yield return new WaitForSeconds(FirstWait);
        if (Move)
            Moveable();
    }
	
	public virtual void Update () {
        if (Rotate) {
            Vector3 angle = transform.eulerAngles;
            // Spins at a fixed 400 degrees per second, independent of speed.
            angle.z += 400 * Time.deltaTime;
            transform.eulerAngles = angle;
        }
    }

    public virtual void Moveable() {
        StartCoroutine(MoveState());
    }

    public virtual IEnumerator MoveState() {
        // Only x is used when Horizontal and only y otherwise, so the other ChangePos component
        // has no effect here.
        if (Direction == -1)
            if (Horizontal)
                while (transform.position.x > PosA.x) {
                    // Steps of speed * deltaTime can pass PosA by up to one step, and the position
                    // is not clamped, so the next leg starts from there. With ChangePos.x 2 and
                    // speed 0.1 the first leg takes 20 seconds.
                    float x = transform.position.x - speed * Time.deltaTime;
                    Vector3 pos = transform.position;
                    pos.x = x;
                    transform.position = pos;
                    yield return null;
                }
            else
                while (transform.position.y < PosA.y) {
                    float y = transform.position.y + speed * Time.deltaTime;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                    yield return null;
                }
        if (Direction == 1)
            if (Horizontal)
                while (transform.position.x < PosB.x) {
                    float x = transform.position.x + speed * Time.deltaTime;
                    Vector3 pos = transform.position;
                    pos.x = x;
                    transform.position = pos;
                    yield return null;
                }
            else
                while (transform.position.y > PosB.y) {
                    float y = transform.position.y - speed * Time.deltaTime;
                    Vector3 pos = transform.position;
                    pos.y = y;
                    transform.position = pos;
                    yield return null;
                }
        // Flips even when the loop above never ran, for example when the saw was already past the
        // target.
        if (Direction == -1)
            Direction = 1;
        else
            Direction = -1;
        yield return new WaitForSeconds(Wait);
        Moveable();
    }
}
