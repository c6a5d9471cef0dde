using UnityEngine;

/// <summary>
/// Empty handlers with no behaviour.
/// </summary>
public class testdata : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void click()
    {


    }
}
