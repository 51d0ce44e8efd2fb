/*
 * Defines a value-type struct holding one public integer field.
 */
using UnityEngine;

public struct KEYBOARD_INFO {

	public int insert;
	
}
