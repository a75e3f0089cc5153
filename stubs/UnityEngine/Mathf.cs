// A plain stand-in for Unity's engine, which this machine lacks: the vectors and the one Mathf call.
using System;

namespace UnityEngine {
    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public static class Mathf {
        // From a toward b by the fraction t, held to 0..1, the short way round.
        public static float LerpAngle(float a, float b, float t) {
            float delta = ((b - a) % 360 + 540) % 360 - 180;
            return a + delta * Math.Clamp(t, 0, 1);
        }
    }
}
