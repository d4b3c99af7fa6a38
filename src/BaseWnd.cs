/*
 * Base for UI windows: Open instantiates the prefab Resources/UI/wndName under a canvas, centred
 * and named after it, and Close destroys it.
 */
using UnityEngine;
using DG.Tweening;
public abstract class BaseWnd
{
    protected Transform _transform;

    //打开窗口
    public void Open(Transform canvas, string wndName)
    {
        _transform = MonoBehaviour.Instantiate((GameObject)Resources.Load("UI/" + wndName)).transform;  //实例化设置父物体
        _transform.SetParent(canvas);
        _transform.localPosition = Vector3.zero;
        _transform.name = wndName;

        // Outside the scene named Start, the window pops from scale 0 to 1.1 and back to 1, taking
        // 0.1 s for each step; in Start it appears at full size at once.
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Start") //如果是游戏中的场景
        {
            _transform.localScale = Vector3.zero;
            _transform.DOScale(Vector3.one * 1.1f, 0.1f).OnComplete(
               delegate ()  //动画效果
               {
                   _transform.DOScale(Vector3.one, 0.1f).OnComplete(delegate () {
                   });
               }
               );
        }
        else
            _transform.localScale = Vector3.one;
    }

    //关闭窗口
    public virtual void Close()
    {
        if (_transform!=null&& _transform.gameObject !=null)
        GameObject.Destroy(this._transform.gameObject);
    }

    public virtual void Update(float dt)
    {
    }
}
