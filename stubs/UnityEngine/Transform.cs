// A plain stand-in for Unity's engine, which this machine lacks: world position and angles, and
// children that follow their parent's moves and turns about z.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    public class Transform {
        Vector3 Position;
        Vector3 Angles;
        Transform Parent;
        readonly List<Transform> Children = new List<Transform>();

        public Vector3 position {
            get { return Position; }
            set {
                foreach (Transform child in Children)
                    child.position = new Vector3(child.Position.x + value.x - Position.x, child.Position.y + value.y - Position.y, child.Position.z + value.z - Position.z);
                Position = value;
            }
        }

        // Read back from 0 to 360, as in the engine. A turn about z swings each child around this
        // position and turns it by the same angle.
        public Vector3 eulerAngles {
            get { return Angles; }
            set {
                float turn = value.z - Angles.z;
                double cos = Math.Cos(turn * Math.PI / 180), sin = Math.Sin(turn * Math.PI / 180);
                foreach (Transform child in Children) {
                    float x = child.Position.x - Position.x, y = child.Position.y - Position.y;
                    child.position = new Vector3(Position.x + (float)(x * cos - y * sin), Position.y + (float)(x * sin + y * cos), child.Position.z);
                    child.eulerAngles = new Vector3(child.Angles.x, child.Angles.y, child.Angles.z + turn);
                }
                Angles = new Vector3(value.x, value.y, (value.z % 360 + 360) % 360);
            }
        }

        // The child stays where it stands; from then on it follows the new parent.
        public Transform parent {
            get { return Parent; }
            set {
                Parent?.Children.Remove(this);
                Parent = value;
                value?.Children.Add(this);
            }
        }
    }
}
