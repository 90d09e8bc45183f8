/*
 * Holds two public integer fields, no and skateclass, with no behaviour.
 */
using UnityEngine;

public class shop_id : MonoBehaviour {
    public int no;
    public int skateclass;
}
