/*
 * Runs delayed and repeating callbacks driven by a time step supplied from outside: TimerManager
 * keeps a list of Timers, advances each one on its Update and drops finished ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//对定时器管理
public class Timer
{
    private float _delay;
    private float _elapsedTime;
    private Action _action;

    private bool _repeat;
    private bool _end;

    public Timer(float delay, Action action, bool repeat = false)    //构造函数
    {
        _delay = delay;
        _action = action;
        _repeat = repeat;
    }

    public bool end {
        get { return _end; }
    }

    //传入一个时间增量dt
    public void Update(float dt)
    {
        _elapsedTime += dt;
        if (_elapsedTime >= _delay) {
            if (_repeat) {
                // Subtracting keeps the overshoot, and a timer fires at most once per Update: with
                // delay 1 and dt 2.5, it fires once, keeps 1.5, and fires again on the next
                // Update.
                _elapsedTime -= _delay;
                _action();
            }
            else {
                _action();
                _end = true;
            }
        }
    }
}

public class TimerManager : Singleton<TimerManager>
{
    List<Timer> _timers = new List<Timer>();

    public void Invoke(float delay, Action action, bool repeat = false)// A function to add a timer.
    {
        Timer timer = new Timer(delay, action, repeat);
        _timers.Add(timer);
    }

    //更新
    public void Update(float dt)
    {
        for (int i = 0; i < _timers.Count; i++) {
            Timer timer = _timers[i];
            if (timer.end) {
                // A finished timer is removed on the Update after it fires; i-- keeps the next
                // timer from being skipped.
                _timers.Remove(timer);
                i--;
            }
            else
                timer.Update(dt);
        }
    }

    //清除
    public void Clear()
    {
        _timers.Clear();
    }
}
