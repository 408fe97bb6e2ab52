/*
 * Declares a subclass of HObject that adds no members of its own.
 */
using UnityEngine;

public class BoatObject : HObject {

}
