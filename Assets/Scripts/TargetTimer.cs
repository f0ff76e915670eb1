using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The countdown of an object-collection level, on ObjectTarget's first child: TruckGamePlay sends
/// it "StartTimer" with the level's LTime, and at zero the level is timed out.
/// </summary>
[Serializable]
public class TargetTimer : MonoBehaviour
{
    public Text TimerText;
    public float timeLeft;
    public bool isTimerRunning;

    public virtual void StartTimer(int seconds)
    {
        timeLeft = seconds;
        isTimerRunning = true;
    }

    public virtual void Update()
    {
        if (!isTimerRunning)
            return;
        timeLeft -= Time.deltaTime;
        TimerText.text = Mathf.CeilToInt(timeLeft > 0 ? timeLeft : 0).ToString();
        if (timeLeft <= 0)
        {
            isTimerRunning = false;
            FindObjectOfType<TruckGamePlay>().TimesUp();
        }
    }
}
