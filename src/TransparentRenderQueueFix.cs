using UnityEngine;

public class TransparentRenderQueueFix : MonoBehaviour {
    public int addValue = 0;

    void Awake() {
        // Reading renderer.material gives this object its own material copy, so the queue change
        // does not touch other users of the shared material.
        if (this.renderer != null && this.renderer.material != null) {
            // 3000 is Unity's Transparent queue. addValue orders this object within it.
            this.renderer.material.renderQueue = 3000 + addValue;
        }
    }
      

    // Use this for initialization
    void Start() {
    }
    // Update is called once per frame
    void Update() {
    }
}
