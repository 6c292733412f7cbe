/*
 * Destroys the GameObject this component is attached to two seconds after it starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Kill : MonoBehaviour {

     void Start() {
        StartCoroutine(Dest());
    }

    IEnumerator Dest() {
        yield return new WaitForSeconds(2f);
        Destroy (gameObject);
    }

}
