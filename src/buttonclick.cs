/*
 * Empty MonoBehaviour: its Start and Update methods do nothing.
 */
using DG.Tweening;
using UnityEngine;

public class buttonclick : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
