/*
 * Builds the road at start by cloning a template plane create_Num times, 20 units apart along z,
 * and scattering clones of the C_1 and C_2 obstacles over segments 1 to 5; holding Escape quits.
 */
using UnityEngine;


/// <summary>
/// 创建场景
/// </summary>
public class CreatePlan : MonoBehaviour {

    GameObject obj_Plan;
    GameObject obj_C1;
    GameObject obj_C2;
    GameObject obj_C3;
    public int create_Num = 20;
    /// <summary>
    /// 物品生成========================道路长度20米
    /// </summary>
    void Start() {
        // GameObject.Find returns only active objects, so the templates and the Trs_Plan parent
        // must exist and be active when Start runs, or the calls below throw.
        obj_Plan = GameObject.Find("Plane");
        obj_C1 = GameObject.Find("C_1");
        obj_C2 = GameObject.Find("C_2");
        obj_C3 = GameObject.Find("C_3");
        //生成场景
        for (int i = 0; i < create_Num; i++) {
            //生成默认场景
            GameObject obj_plan = GameObject.Instantiate(obj_Plan);
            obj_plan.transform.SetParent(GameObject.Find("Trs_Plan").transform);
            // Segment i sits at z = 20 * i, so with the default 20 segments the last one is at z
            // 380.
            obj_plan.transform.position = new Vector3(0, 0, 20 * i);

            //生成墙体========================道路宽度10米 
            switch (i) {
                //开局
                case 1:
                    for (int i_wall = 0; i_wall < 20; i_wall++) {
                        GameObject obj_wall = GameObject.Instantiate(obj_C1);
                        obj_wall.transform.SetParent(obj_plan.transform);
                        // The integer Random.Range excludes its upper bound, so x falls in -5..4
                        // and z falls from 10 below to 9 above the segment centre, e.g. z 50..69
                        // for i = 3; y keeps the template's height.
                        obj_wall.transform.position = new Vector3(Random.Range(-5, 5), obj_wall.transform.position.y, 20 * i + Random.Range(-10, 10));
                    }
                    break;
                case 2:
                    for (int i_wall = 0; i_wall < 20; i_wall++) {
                        GameObject obj_wall = GameObject.Instantiate(obj_C2);
                        obj_wall.transform.SetParent(obj_plan.transform);
                        obj_wall.transform.position = new Vector3(Random.Range(-5, 5), obj_wall.transform.position.y, 20 * i + Random.Range(-10, 10));
                    }
                    break;
                case 3:
                case 4:
                case 5:
                    for (int i_wall = 0; i_wall < 20; i_wall++) {
                        GameObject obj_wall = GameObject.Instantiate(obj_C1);
                        obj_wall.transform.SetParent(obj_plan.transform);
                        obj_wall.transform.position = new Vector3(Random.Range(-5, 5), obj_wall.transform.position.y, 20 * i + Random.Range(-10, 10));
                    }
                    for (int i_wall = 0; i_wall < 20; i_wall++) {
                        GameObject obj_wall = GameObject.Instantiate(obj_C2);
                        obj_wall.transform.SetParent(obj_plan.transform);
                        obj_wall.transform.position = new Vector3(Random.Range(-5, 5), obj_wall.transform.position.y, 20 * i + Random.Range(-10, 10));
                    }
                    break;

                default:

                    break;
            }

        }
    }

    // Update is called once per frame
    void Update() {
        //按下回退按钮退出游戏	
        if (Input.GetKey(KeyCode.Escape)) {
            // The Android back button also reports as Escape.
            Application.Quit();
        }
    }
}
