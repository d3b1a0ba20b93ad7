/*
 * Empty MonoBehaviour component that declares no fields and no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class TreeF : MonoBehaviour
{
}
