using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MainSceneController
{
    /// <summary>
    /// 初期画面リスト. These screens are built once at start and kept while Main runs; then the
    /// avatar is set up and the first screen (MyRoom) is shown, which ends the main init.
    /// </summary>
    private IEnumerator LoadFirstScenes()
    {
        // Maps a screen name to its Resources prefab path; the prefab's name is the screen name,
        // which changeScene looks up in myScenes.
        FastScenes = new Dictionary<string, string>();
        FastScenes.Add("MyRoom", "MyRoom/Prefabs/Hierarchy/MyRoom");
        FastScenes.Add("ShareMenu", "ShareMenu/Prefabs/Hierarchy/ShareMenu");
        FastScenes.Add("QuestAreaSelect", "StageSelect/Prefabs/Hierarchy/QuestAreaSelect");
        FastScenes.Add("QuestStageSelect", "StageSelect/Prefabs/Hierarchy/QuestStageSelect");
        FastScenes.Add("CardList", "Card/Prefabs/Hierarchy/CardList");
        FastScenes.Add("CardDetail", "Card/Prefabs/Hierarchy/CardDetail");
        FastScenes.Add("Help", "Etc/Prefabs/Hierarchy/Help");
        FastScenes.Add("Rule", "Etc/Prefabs/Hierarchy/Rule");
        FastScenes.Add("Credit", "Etc/Prefabs/Hierarchy/Credit");

        List<GameObject> scenePrefabList = new List<GameObject>();
        foreach (string path in FastScenes.Values)
        {
            var request = Resources.LoadAsync(path);
            yield return request;
            scenePrefabList.Add(request.asset as GameObject);
        }
        createScenes(scenePrefabList);
        LoadSceneObj.GetComponent<LoadController>().SetLoadingProgress(90);

        yield return StartCoroutine(SetStartAvatar());

        firstChangeScene(firstSceneName);
        LoadSceneObj.GetComponent<LoadController>().SetLoadingProgress(100);
        isInitMainEnd = true;
    }
}
