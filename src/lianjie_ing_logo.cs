using UnityEngine;

public class lianjie_ing_logo : MonoBehaviour
{
    private Transform tran;
    private void Awake()
    {
        // Caches the transform for the per-frame rotation.
        tran = transform;
    }

    // Update is called once per frame
    void Update()
    {
        // 150 degrees per second about Z, independent of frame rate.
        tran.Rotate(Vector3.forward * Time.deltaTime * 150);
    }
}
