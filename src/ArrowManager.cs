/*
 * Flies the arrow frame by frame: a fired force sets the speed, and each Update adds speed times
 * the frame time to the distance and drags speed down, reporting whole metres until landing.
 */
using System;
using UnityEngine;

public class ArrowManager : MonoBehaviour
{
    public static Action<int> SessionFinishEvent;
    public static Action<int> MoveDistanceChangedEvent;
    public float speedPerForce = 20f;
    public float drag = 1f;
    public float landingSpeed = 1f;
    float speed;
    float distance;
    bool flying;

    private void Start()
    {
        Controller.ArrowFiredEvent += OnArrowFired;
        UIManager.RestartGameEvent += OnRestart;
    }

    void OnArrowFired(float force)
    {
        speed = force * speedPerForce;
        flying = true;
    }

    void Update()
    {
        if (!flying) return;
        distance += speed * Time.deltaTime;
        speed -= speed * drag * Time.deltaTime;
        MoveDistanceChangedEvent?.Invoke((int)distance);
        // Force 0.5 gives speed 10, kept at 98% per frame; after 114 frames it drops below 1, at 9
        // metres.
        if (speed < landingSpeed)
        {
            // One gold for each whole metre flown.
            flying = false;
            SessionFinishEvent?.Invoke((int)distance);
        }
    }

    void OnRestart()
    {
        distance = 0;
    }
}
