/*
 * Holds all progress as static fields and maps them to PlayerPrefs keys. LoadData fills the fields
 * from storage, or on first run writes the defaults instead; SaveData writes them back, keeping
 * the best distance as a maximum and raising achievement flags from the running totals. Arrays are
 * stored as one int per element, under the name plus the index.
 */
using UnityEngine;

public static class SaveManager
{
    // 将用接口的数据存下来。
    // 读取数据
    // 存储数据：将数据在游戏结束的时候存储。（问题：会在每次游戏结束的时候读取）解决方法：设置个bool只会读取一次
    public static int diamondAmmound = 0;
    public static int bestDistance = 0;
    public static int SkinID = 1;
    public static int audioEnable = 1;
    public static int vibrationEnable = 1;
    public static string rankTime;

    public static float NumberofDestroy = 0;  //记录游戏次数
    public static float NumberofCoin = 0;  //记录打掉的小球数目
    public static float NumberofM = 0;   //记录  路程

    //玩家可使用的皮肤
    public static int[] circle = {0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1 };

    //存储已经解锁的关卡数量
    public static int[] levelUnlock =new int[25];

    //已完成的成就数量
    public static int[] Ach = new int[3];

    //已完成的限时挑战成就数量
    public static int[] AchSkinNumber = new int[5];

    //已完成的竞技挑战成就数量
    public static int[] AchGamesNumber = new int[5];

    //当前玩家进入的房间数量
    public static int selectLineID = 1;

    //存储已经购买的属性数量
    public static int [] S_AddExp =new int[20];
    public static int[] S_AddCoin = new int[20];
    
    //从data里面进行读取
    public static void LoadData()
    {
        // The diamond key marks that data was ever saved; without it, the defaults above are
        // written instead of read.
        if (!PlayerPrefs.HasKey("Diamond ammound")) {
            SaveData();
        }
        else {
            // A key missing from storage reads as 0 (1 for VibrationEnabled), or as an empty string
            // for RankTime.
            diamondAmmound = PlayerPrefs.GetInt("Diamond ammound");
            bestDistance = PlayerPrefs.GetInt("Best Distance");
            audioEnable = PlayerPrefs.GetInt("AudioEnabled");
            vibrationEnable = PlayerPrefs.GetInt("VibrationEnabled", 1);
            SkinID = PlayerPrefs.GetInt("Skin ID");
            rankTime = PlayerPrefs.GetString("RankTime");
            selectLineID = PlayerPrefs.GetInt("SelectLineId");

            NumberofDestroy = PlayerPrefs.GetFloat("Numberofgames");
            NumberofCoin = PlayerPrefs.GetFloat("Numberofskins");
            NumberofM = PlayerPrefs.GetFloat("NumberofLevels");

            circle = new int[16] {PlayerPrefs.GetInt("skin1"), PlayerPrefs.GetInt("skin2"),
            PlayerPrefs.GetInt("skin3"), PlayerPrefs.GetInt("skin4"),
            PlayerPrefs.GetInt("skin5"), PlayerPrefs.GetInt("skin6"),
            PlayerPrefs.GetInt("skin7"), PlayerPrefs.GetInt("skin8"),
            PlayerPrefs.GetInt("skin9"), PlayerPrefs.GetInt("skin10"),
            PlayerPrefs.GetInt("skin11"), PlayerPrefs.GetInt("skin12"),
            PlayerPrefs.GetInt("skin13"), PlayerPrefs.GetInt("skin14"),
            PlayerPrefs.GetInt("skin15"), PlayerPrefs.GetInt("skin16") };  //记录皮肤状态

            // The lengths passed here set the array sizes after loading, replacing the sizes in
            // the field initialisers.
            levelUnlock = GetArray("level", 25);
            Ach = GetArray("AchHighNumber", 3);
            AchSkinNumber = GetArray("AchSkinNumber", 5);
            AchGamesNumber = GetArray("AchGameNumber", 5);

            S_AddExp = GetArray("ShopAddExp", 20);
            S_AddCoin = GetArray("ShopAddCoin", 20);
        }
    }
    public static void SaveData()
    {
        PlayerPrefs.SetInt("Diamond ammound", diamondAmmound);
        PlayerPrefs.SetString("RankTime", rankTime);
        // Best Distance only grows, because a smaller bestDistance is not written; RankTime has
        // already been written above in every case.
        if (PlayerPrefs.GetInt("Best Distance") < bestDistance) {
            PlayerPrefs.SetInt("Best Distance", bestDistance);
            PlayerPrefs.SetString("RankTime", rankTime);
        }
        // Flags move from 0 to 1 here and are left alone at 2; each total raises its own flag.
        if (NumberofCoin >=500 && Ach[1]!=2) {
            Ach[1] = 1; 
        }
        if (NumberofDestroy >= 10000 && Ach[0] != 2) {
            Ach[0] = 1;
        }
        if (NumberofM>= 10000 && Ach[2] != 2) {
            Ach[2] = 1;
        }
        
        PlayerPrefs.SetInt("Skin ID", SkinID);
        PlayerPrefs.SetInt("AudioEnabled", audioEnable);
        PlayerPrefs.SetInt("VibrationEnabled", vibrationEnable);
        PlayerPrefs.SetFloat("Numberofgames", NumberofDestroy);
        PlayerPrefs.SetFloat("Numberofskins", NumberofCoin);
        PlayerPrefs.SetFloat("NumberofLevels", NumberofM);
        PlayerPrefs.SetInt("SelectLineId", selectLineID);

        PlayerPrefs.SetInt("skin1", circle[0]);
        PlayerPrefs.SetInt("skin2", circle[1]);
        PlayerPrefs.SetInt("skin3", circle[2]);
        PlayerPrefs.SetInt("skin4", circle[3]);
        PlayerPrefs.SetInt("skin5", circle[4]);
        PlayerPrefs.SetInt("skin6", circle[5]);
        PlayerPrefs.SetInt("skin7", circle[6]);
        PlayerPrefs.SetInt("skin8", circle[7]);
        PlayerPrefs.SetInt("skin9", circle[8]);
        PlayerPrefs.SetInt("skin10", circle[9]);
        PlayerPrefs.SetInt("skin11", circle[10]);
        PlayerPrefs.SetInt("skin12", circle[11]);
        PlayerPrefs.SetInt("skin13", circle[12]);
        PlayerPrefs.SetInt("skin14", circle[13]);
        PlayerPrefs.SetInt("skin15", circle[14]);
        PlayerPrefs.SetInt("skin16", circle[15]);

        CreateArray("level", levelUnlock);
        CreateArray("AchHighNumber", Ach);
        CreateArray("AchSkinNumber", AchSkinNumber);
        CreateArray("AchGameNumber", AchGamesNumber);
        CreateArray("ShopAddExp", S_AddExp);
        CreateArray("ShopAddCoin", S_AddCoin);

        // PlayerPrefs.Save writes to disk now, rather than waiting for a normal quit.
        PlayerPrefs.Save();
    }

    public static void CreateArray(string name,int[] values)   //存储数组
    {
        for (int i = 0; i < values.Length; i++) {
            PlayerPrefs.SetInt(name + i, values[i]);
        }
    }
    /// <summary>
    /// Each element is read from the name plus its index, e.g. level0 to level24; a key that was
    /// never saved reads as 0.
    /// </summary>
    public static int[] GetArray(string name,int length) //读取数组
    {
        int[] value = new int[length]; 
        for (int i = 0; i < value.Length; i++) {
            value[i] = PlayerPrefs.GetInt(name+ i);
        }
        return value;
    }
}
