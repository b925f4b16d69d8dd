/*
 * A seat a customer walks to, holding its occupant, an occupied flag, and the walk-in and walk-out
 * durations.
 */
using UnityEngine;
using DG.Tweening;

public class CustomerStayPosition : MonoBehaviour
{
    [Header("Managers")]
    public CustomerManager customerManager;
    public Customer customerHoldingSpace;
    public bool isOccupied;
    public float timeToReachPosition;
    public float timeToOutPosition;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
