/*
 * Empty MonoBehaviour: it has no fields or methods and adds no behaviour.
 */
using UnityEngine;
public class test_GG : MonoBehaviour {
}
