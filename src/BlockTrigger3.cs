/*
 * Switches the block's collider with a dead band around its current y. The collider turns solid
 * when "WD" rises above y plus PlusMinus, becomes a trigger when WD drops below y minus PlusMinus,
 * and keeps its state in between.
 */
using UnityEngine;
[System.Serializable]
public class BlockTrigger3 : MonoBehaviour {
 // Use this for initialization
        public float StartPos;
        public float PlusMinus;
        public virtual void Start() {
        }
    // Update is called once per frame
    public virtual void Update() {
        GameObject WD = GameObject.Find("WD");
        StartPos = transform.position.y;
        if (WD != null) {
            // Example: y 2, PlusMinus 0.3: WD at 2.4 makes it solid, 1.6 makes it a trigger, and
            // 2.1 leaves it unchanged.
            if (WD.transform.position.y > StartPos + PlusMinus)
                collider.isTrigger = false;
            if (WD.transform.position.y < StartPos - PlusMinus)
                collider.isTrigger = true;
        }
    }
    public virtual void Main() {
    }
}
