/*
 * Declares delegate types for loading assets by path and type, and resolving GUIDs to paths.
 */
using System;
using UnityEngine;

public delegate UnityEngine.Object LoadAssetDelegate (string path, System.Type type);
public delegate string PathFromGUIDDelegate (string guid);
