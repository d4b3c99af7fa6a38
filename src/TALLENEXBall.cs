/*
 * Abstract base holding a ball's transform plus private start, death and speed settings.
 */
using UnityEngine;

public abstract class TALLENEXBall {
    protected Transform _transform;

    private bool isStart = false;//小球启动的标识
    private bool isDie=false;   //小球死亡的标识

    private float VZ_Speed=10;   //向前的速度
    private float VLR_Speed=5;   //平移的速度
}
