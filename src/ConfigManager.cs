/*
 * Holds every config table as a dictionary keyed by ID. Initialize stores a parser and loads all
 * five tables; until it runs the tables are empty, so lookups find nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigManager : Singleton<ConfigManager> {

    IConfigParser _configParser;   // 解析类

    //数据字典
    public Dictionary<int, LevelCfg> _levelCfgs = new Dictionary<int, LevelCfg>();
    public Dictionary<int, BornPointCfg> _bornPointCfgs = new Dictionary<int, BornPointCfg>();
    public Dictionary<int, ModelCfg> _modelCfgs = new Dictionary<int, ModelCfg>();
    public Dictionary<int, Achievement> _achievementCfgs = new Dictionary<int, Achievement>();
    public Dictionary<int, ShopCfg> _shopCfgs = new Dictionary<int, ShopCfg>();

    public void Initialize(IConfigParser configParser)
    {
        _configParser = configParser;
        LoadAllConfigs();
    }

    public void LoadAllConfigs()
    {
        // Each call replaces the whole dictionary, so references taken earlier from these fields
        // keep the old data.
        _levelCfgs = _configParser.Loading<LevelCfg>("Level");
        _bornPointCfgs = _configParser.Loading<BornPointCfg>("BornPoint");
        _modelCfgs = _configParser.Loading<ModelCfg>("Model");
        _achievementCfgs = _configParser.Loading<Achievement>("Achievement");
        _shopCfgs = _configParser.Loading<ShopCfg>("Shop");
    }

    /// <summary>
    /// Scans every born point and returns a new dictionary of those whose LevelID matches; an
    /// unknown level gives an empty result.
    /// </summary>
    public Dictionary<int, BornPointCfg> GetBornPoints(int levelID)
    {
        Dictionary<int, BornPointCfg> bornPoints = new Dictionary<int, BornPointCfg>();
        foreach (var item in _bornPointCfgs.Values)
        {
            if (item.LevelID == levelID)
                if (!bornPoints.ContainsKey(item.ID))
                {
                    bornPoints.Add(item.ID, item);

                }
        }
        return bornPoints;
    }
    public ModelCfg GetModelCfg(int ModelId)
    {
        // Throws KeyNotFoundException for an ID that is not in the Model table.
        return _modelCfgs[ModelId];
    }
}
