/*
 * Plain row types, one per XML config table; ConfigParser fills each public field from the node
 * attribute of the same name and keys every table by ID.
 */
using UnityEngine;

public enum CollectType {
    ren,
    shu,
    fangzi,
}

public class LevelCfg {
    /// <summary>
    /// When an ID repeats, the first row is kept and later ones are dropped.
    /// </summary>
    public int ID;
    public int No;
    public string Name;
    public string Des;
    public CollectType CollectType;
    public string Scene;
    public int Award;
    public int CollectNum;  //解锁该关卡需要收集的数量
    /// <summary>
    /// This is an int, so the table must give a number here, not true or false.
    /// </summary>
    public int unlock;  //是否解锁关卡
}

public class BornPointCfg {
    public int ID;
    public int LevelID;
    public int ModelID;
}


public class ModelCfg {
    public int ID;                    //模型ID
    public string ModelName;         //模型名称
    public int CollectNum;      //收集该卡片需要的张数
}


public class Achievement {
    public int ID;             //成就ID
    public string Name;       //成就名称
    public string Des;        //成就描述
    public int CollectNum;    //需要收集的卡片总    
    public int Award;         //成就完成奖励的钻石数
}


public class ShopCfg {   //商品
    public int ID;                //商品ID
    public int Lv;                //商品等级
    public int AddExp;           //增加的经验百分比
    public int NeedCoinNum;      //需要的金币数目
}
