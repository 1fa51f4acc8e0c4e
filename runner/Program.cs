// The start: starts the game-server stand-in, hands its URL to the client, loads the first scene on
// the engine stand-in and runs frames, taking typed commands for the player's hand and eyes (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    const int FramesAfterCommand = 150;

    /// <summary>The server stand-in the client talks to (the `server` command sets its answer).</summary>
    public static GameServer.Server Server;

    public static int Main(string[] args)
    {
        string data = "player-data", scene = "Title", store = null;
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--data") data = args[++i];
            else if (args[i] == "--scene") scene = args[++i];
            else if (args[i] == "--store") store = args[++i];
        }
        data = System.IO.Path.GetFullPath(data);
        System.IO.Directory.CreateDirectory(data);
        var server = Server = new GameServer.Server(store ?? data);
        server.Start();
        try
        {
            Start(data, server.Url, scene);
            Player.Run(FramesAfterCommand);
            string line;
            while (!Player.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit") break;
                try { Console.WriteLine(Command(line.Trim())); }
                catch (Exception e) { Console.WriteLine("! " + e.Message); }
            }
        }
        finally { server.Stop(); }
        return 0;
    }

    /// <summary>Sets the engine going on a data folder, with the client pointed at the server's URL.</summary>
    public static void Start(string dataPath, string serverUrl, string scene)
    {
        Player.Reset();
        Player.DataPath = dataPath;
        var prefab = (GameObject)Resources.Load("Common/Prefabs/Data/WebApiController");
        prefab.GetComponent<WebApiController>().DomainUrl = serverUrl;
        // The debug scene's fixed API host is this machine's server stand-in.
        WWW.Hosts["d-api.example"] = new Uri(serverUrl).Authority;
        SceneContent.Fill();
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (loaded, mode) => SceneContent.Place(loaded.name);
        Player.LoadScene(scene);
    }

    /// <summary>Runs one typed command and returns what it prints, with each page the program opened in the device's browser.</summary>
    public static string Command(string line)
    {
        int opened = Player.OpenedUrls.Count;
        string result = Do(line);
        foreach (string url in Player.OpenedUrls.Skip(opened)) result += (result == "" ? "" : Environment.NewLine) + "opened URL " + url;
        return result;
    }

    static string Do(string line)
    {
        string[] words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string result;
        switch (words[0])
        {
            case "frames": Player.Run(int.Parse(words[1])); return "";
            case "screen": return Screen();
            case "click": result = Click(string.Join(" ", words.Skip(1))); break;
            case "type": result = Type(words[1], words.Length > 2 ? words[2] : ""); break;
            case "call": result = Call(words[1], words.Length > 2 ? words[2] : null); break;
            case "choose": result = Choose(words[1], words.Length > 2 ? words[2] : ""); break;
            case "server": result = SetAnswer(int.Parse(words[1]), words.Length > 2 ? words[2] : ""); break;
            case "tap": Gesture.ShortTap(new Vector2(float.Parse(words[1]), float.Parse(words[2]))); result = "tapped " + words[1] + " " + words[2]; break;
            default: return "! unknown command: " + words[0];
        }
        Player.Run(FramesAfterCommand);
        return result;
    }

    // The result code and message of the server stand-in's every answer (200: normal; 900: maintenance, "start,end").
    static string SetAnswer(int code, string message)
    {
        Server.ResultCode = code;
        Server.ResultMessage = message;
        return "server answers " + code;
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
    }

    static IEnumerable<Transform> All()
    {
        var stack = new Stack<Transform>(Player.RootObjects().Select(g => g.transform).Reverse());
        while (stack.Count > 0)
        {
            var t = stack.Pop();
            if (!t.gameObject.activeInHierarchy) continue;
            yield return t;
            foreach (var c in Children(t).Reverse()) stack.Push(c);
        }
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + NameOf(t);

    // Of active siblings that share a name (a list's items), the first is NAME and the Nth is NAME[N].
    static string NameOf(Transform t)
    {
        int before = Children(t.parent).Where(c => c.gameObject.activeSelf && c.name == t.name).TakeWhile(c => c != t).Count();
        return before == 0 ? t.name : t.name + "[" + (before + 1) + "]";
    }

    static GameObject Find(string path) =>
        All().FirstOrDefault(t => PathOf(t) == path)?.gameObject ?? throw new Exception("no active object at " + path);

    static string Screen()
    {
        var lines = new List<string>();
        foreach (var t in All())
        {
            foreach (var label in t.GetComponents<UILabel>()) if (label.enabled && label.text != "") lines.Add(PathOf(t) + " = " + label.text);
            foreach (var text in t.GetComponents<UnityEngine.UI.Text>()) if (text.enabled && text.text != "") lines.Add(PathOf(t) + " = " + text.text);
            if (Clickable(t.gameObject)) lines.Add("[click] " + PathOf(t));
            // where a tap lands on an object that takes taps (a collider, as the battle's cards have)
            if (t.GetComponents<Collider>().Any(c => c.enabled) && Camera.main != null)
            {
                Vector3 p = Camera.main.WorldToScreenPoint(t.position);
                lines.Add("[tap " + Math.Round(p.x) + " " + Math.Round(p.y) + "] " + PathOf(t));
            }
        }
        return string.Join(Environment.NewLine, lines);
    }

    // NGUI takes a click on an enabled button (or the game's tap button) whose collider (if any) is on; uGUI on an
    // interactable button.
    static bool Clickable(GameObject go) =>
        (go.GetComponents<UIButton>().Any(b => b.enabled && b.isEnabled) || go.GetComponents<UITapButton>().Any(b => b.enabled))
        && go.GetComponents<Collider>().All(c => c.enabled)
        || go.GetComponents<UnityEngine.UI.Button>().Any(b => b.interactable);

    static string Click(string path)
    {
        GameObject go = Find(path);
        if (!Clickable(go)) return "! not clickable: " + path;
        foreach (var button in go.GetComponents<UnityEngine.UI.Button>()) if (button.interactable) button.onClick.Invoke();
        go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return "clicked " + path;
    }

    // An item of an NGUI popup list becomes its value (as the list's own drop-down would pick it).
    static string Choose(string path, string item)
    {
        UIPopupList list = Find(path).GetComponent<UIPopupList>();
        list.value = list.items.FirstOrDefault(i => i.Trim() == item) ?? throw new Exception("no item " + item + " in " + path);
        return "chose " + item;
    }

    // A field of a missing prefab is found the way the scripts find a child (Transform.Find makes it on a placeholder).
    static string Type(string path, string text)
    {
        string[] parts = path.Split(new[] { '/' }, 2);
        Transform root = Player.RootObjects().FirstOrDefault(g => g.name == parts[0] && g.activeInHierarchy)?.transform;
        Transform field = root == null ? null : parts.Length == 1 ? root : root.Find(parts[1]);
        if (field == null || !field.gameObject.activeInHierarchy) throw new Exception("no active object at " + path);
        UIInput input = field.GetComponent<UIInput>();
        if (input != null) input.value = text;
        else field.GetComponent<UnityEngine.UI.InputField>().text = text;
        return "typed into " + path;
    }

    static string Call(string target, string arg)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null)
            ?? throw new Exception("no type " + typeName);
        var component = (Component)UnityEngine.Object.FindObjectOfType(type) ?? throw new Exception("no live " + typeName);
        MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
            .First(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1));
        object[] parameters = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType) };
        // A handler wired to an NGUI button runs with UIButton.current set to that button.
        UIButton previous = UIButton.current;
        UIButton.current = component.GetComponent<UIButton>();
        try { method.Invoke(component, parameters); }
        finally { UIButton.current = previous; }
        return "called " + target;
    }
}

/// <summary>
/// What the game's missing scenes and prefabs hold beside the component named after them, as their scripts show it.
/// </summary>
public static class SceneContent
{
    /// <summary>Prefab contents, set on the placeholder prefabs before anything is made from them.</summary>
    public static void Fill()
    {
        // The NavigationDialog prefab holds NavigationController too, which looks for its dialog on its own object.
        Prefab("Common/Prefabs/Data/NavigationDialog").AddComponent<NavigationController>();
        // CommonRoot holds the asset bundle manager that scene Main uses as soon as CommonRoot is up.
        Prefab("BrireFen/Common/CommonRoot").AddComponent<BrireFen.AssetBundleSystem.AssetBundleResources>();
        // GeneralUIRoot, the shared UI that CommonRoot makes, holds the header and footer that it refreshes, and
        // CommonRootView, which finds them and the navigation bar under its own object.
        Transform generalUI = Prefab("BrireFen/Common/GeneralUIRoot").transform;
        generalUI.gameObject.AddComponent<CommonRootView>();
        generalUI.Find("Header").gameObject.AddComponent<HeaderController>();
        var footer = generalUI.Find("Footer").gameObject.AddComponent<FooterController>();
        // The footer's buttons each run the handler that opens the screen its view marks for that button.
        string[] buttons = { "1_Home", "2_Quest", "3_Card", "4_Costume", "5_Shop", "6_Friend" }, moves = { "Home", "StageSelectBefore", "CardMenu", "CostumeMenu", "Shop", "Friend" };
        for (int i = 0; i < buttons.Length; i++) Tap(footer.footerViewInstance.transform.Find(buttons[i] + "/Button"), "MoveTo" + moves[i], footer);
        // The tutorial's opening prefab holds OpeningControl, not version B's scene class Opening named like it.
        GameObject opening = Prefab("Tutorial/Opening/Prefabs/Opening");
        UnityEngine.Object.DestroyImmediate(opening.GetComponent<Opening>());
        opening.AddComponent<OpeningControl>();
        // The gacha animation prefab holds no component of its own, not version B's page Gacha named like it.
        UnityEngine.Object.DestroyImmediate(Prefab("GachaTypeSelection/Prefabs/Hierarchy/Gacha").GetComponent<Gacha>());
        // The card list's card prefab holds CardSpriteComponent (made when asked for), not version B's button CardSprite.
        UnityEngine.Object.DestroyImmediate(Prefab("Card/Prefabs/CardSprite").GetComponent<CardSprite>());
        // The battle's cards and enemies take taps: their prefabs have a collider.
        foreach (string cast in new[] { "Battle/Prefabs/PlayerCast", "Battle/Prefabs/EnemyCast" }) Prefab(cast).AddComponent<BoxCollider>();
        // A stage of the quest selection holds its four quest buttons, each with its stamina cost (found by built names, which a
        // placeholder can't make).
        Transform stage = Prefab("StageSelect/Prefabs/Hierarchy/StageObj").transform;
        for (int i = 1; i <= 4; i++) stage.Find("Group1234/Quest" + i + "/StaminaPoint");
        // The share menu's view holds its sixteen menu buttons, MenuButton000 to MenuButton015 (built names too), each
        // wired to the screen's OnButton0NNClick.
        var shareMenu = Prefab("ShareMenu/Prefabs/Hierarchy/ShareMenu").GetComponent<ShareMenuSceneController>();
        for (int i = 0; i < 16; i++) Tap(shareMenu.transform.Find("shareMenuView/MenuButton0" + i.ToString("00")), "OnButton0" + i.ToString("00") + "Click", shareMenu);
        // The shop's and the box expansions' views sit on the screen's own object (they ask it for the screen's controller).
        var shop = Prefab("Shop/Prefabs/Hierarchy/StoneShop").GetComponent<StoneShopController>();
        shop.stoneView = OneView(shop.stoneView, shop.gameObject.AddComponent<StoneShopView>());
        // A product's purchase button runs its OnPaymentClick and shows its dialogs with the shop prefab's view.
        var purchase = Prefab("Shop/Prefabs/Hierarchy/itemWindow").transform.Find("PurchaseButton").GetComponent<StoneShopButtonController>();
        purchase.stoneView = OneView(purchase.stoneView, shop.stoneView);
        Tap(purchase.transform, "OnPaymentClick", purchase);
        var cardBox = Prefab("CardBoxExpand/Prefabs/Hierarchy/CardBoxExpand").GetComponent<CardBoxExpandSceneController>();
        cardBox.cardBoxExpandViewInstance = OneView(cardBox.cardBoxExpandViewInstance, cardBox.gameObject.AddComponent<CardBoxExpandView>());
        var costumeBox = Prefab("CostumeBoxExpand/Prefabs/Hierarchy/CostumeBoxExpand").GetComponent<CostumeBoxExpandSceneController>();
        costumeBox.costumeBoxExpandViewInstance = OneView(costumeBox.costumeBoxExpandViewInstance, costumeBox.gameObject.AddComponent<CostumeBoxExpandView>());
        // The costume change's view sits on the screen's object too (its items name the screen by the view's object); its
        // five item slots ItemList/ChangeItem01..05 (built names) each run their CostumeBoxItemController.ShortTap on click,
        // its Button runs SetExec.
        var costumeChange = Prefab("Costume/Prefabs/Hierarchy/CostumeChange").GetComponent<CostumeChangeSceneController>();
        costumeChange.costumeChangeView = OneView(costumeChange.costumeChangeView, costumeChange.gameObject.AddComponent<CostumeChangeView>());
        for (int i = 1; i <= 5; i++)
        {
            Transform slot = costumeChange.transform.Find("ItemList/ChangeItem0" + i);
            Tap(slot, "ShortTap", slot.GetComponent<CostumeBoxItemController>());
        }
        Tap(costumeChange.transform.Find("Button"), "SetExec", costumeChange);
        // The costume lists hold their three page tables ItemListTable01..03 (built names); a list item (a template, shown
        // by its copies) runs ShortTap on click.
        foreach (string list in new[] { "CostumeBox", "CostumeEnhance", "CostumeRecycle", "CostumeBook" })
        {
            Transform screen = Prefab("Costume/Prefabs/Hierarchy/" + list).transform;
            for (int i = 1; i <= 3; i++) screen.Find("ItemListTable0" + i);
            Tap(screen.Find("ListItemPrefab"), "ShortTap", screen.Find("ListItemPrefab").GetComponent<CostumeBoxItemController>());
            screen.Find("ListItemPrefab").gameObject.SetActive(false);
        }
        // The recycle's confirm dialog shows the chosen ten in CostumeThumbnail01..10 and its result dialog lists copies of the
        // template RecycleInsentiveCluster (built names) in its GridForStoreTheResult; both dialogs are hidden until used; the
        // buttons run the screen's handlers.
        var recycle = Prefab("Costume/Prefabs/Hierarchy/CostumeRecycle").GetComponent<CostumeRecycleSceneController>();
        for (int i = 1; i <= 10; i++) recycle.transform.Find("RecycleConfirmDialogCluster/GridforCostumeThumbnails/CostumeThumbnail" + i.ToString("00"));
        recycle.transform.Find("RecycleInsentiveCluster").gameObject.SetActive(false);
        recycle.transform.Find("RecycleResultDialogCluster/GridForStoreTheResult");
        foreach (string cluster in new[] { "RecycleConfirmDialogCluster", "RecycleResultDialogCluster" }) recycle.transform.Find(cluster).gameObject.SetActive(false);
        Tap(recycle.costumeRecycleView.transform.Find("RecycleCountDisplay/ButtonExecRecycle"), "OnRecycleViewButton", recycle);
        Tap(recycle.costumeRecycleView.transform.Find("RecycleCountDisplay/ButtonReset"), "OnRecycleResetButton", recycle);
        Tap(recycle.transform.Find("RecycleConfirmDialogCluster/Button02OK"), "OnRecycleButton", recycle);
        Tap(recycle.transform.Find("RecycleConfirmDialogCluster/Button01Cancel"), "OnRecycleCancelButton", recycle);
        Tap(recycle.transform.Find("RecycleResultDialogCluster/ButtonOK"), "Reload", recycle);
        // The material box's twenty material buttons (tagged AvatarMaterialThumbnails, named as CostumeMaterialModel names a
        // material's button) each show a MaterialQuantityLabel and run the screen's OnClickMaterialButton.
        var materialBox = Prefab("Costume/Prefabs/Hierarchy/CostumeMaterialBox").GetComponent<CostumeMaterialBoxSceneController>();
        for (int id = 1; id <= 20; id++)
        {
            string name = new CostumeMaterialModel().SetMaterialButtonsName(new BrireFen.WebApi.L_USER_AVATAR_MATERIAL { MATERIALID = id });
            Transform button = materialBox.costumeMaterialBoxViewInstance.transform.Find("MaterialThumnailTable/" + name);
            button.tag = "AvatarMaterialThumbnails";
            button.Find("MaterialQuantityLabel");
            Tap(button, "OnClickMaterialButton", materialBox);
        }
        // Gacha: a rare gacha's banner buttons run the banner's OnBannerButttonClick; the gacha dialog's buttons sit in its
        // three button tables (one shown at a time) and run their OnGachaDetailWindowButtonClick.
        Transform banner = Prefab("GachaTypeSelection/Prefabs/Hierarchy/RareGachaBannerCluster").transform;
        foreach (string button in new[] { "RareGachaBanner", "01TimeRareGachaButton", "10TimeRareGachaButton", "GachaDetailButton" })
            Tap(banner.Find(button), "OnBannerButttonClick", banner.GetComponent<GachaTypeSelectionButtonController>());
        Transform dialog = Prefab("BrireFen/Common/Dialogs/GachaDialog_L").transform.Find("Dialog_L_withAlternativeButtons");
        foreach (string button in new[] { "1oneButtonTable/UIButtonMoreBigWhite", "2twoButtonTable/UIButtonBigWhite", "2twoButtonTable/UIButtonBigRed",
            "3threeButtonTable/UIButtonSmallWhite", "3threeButtonTable/UIButtonSmallRedCenter", "3threeButtonTable/UIButtonSmallRedRight" })
        {
            Tap(dialog.Find(button), "OnGachaDetailWindowButtonClick", dialog.Find(button).GetComponent<GachaTypeSelectionButtonController>());
            dialog.Find(button).parent.gameObject.SetActive(false);
        }
        // The draw's animation: a clip whose events start the results and end it, and the comets Comet_Gold lights, one
        // a card, each with its N, R, SR and SSR (built names).
        Transform draw = Prefab("GachaTypeSelection/Prefabs/Hierarchy/Gacha").transform.Find("Scene");
        var clip = new AnimationClip { name = "Gacha", events = new[] {
            new AnimationEvent { functionName = "readyToPrepareResultScene", time = 3 }, new AnimationEvent { functionName = "AnimationEnded", time = 4 } } };
        draw.GetComponent<Animator>().runtimeAnimatorController = new AnimatorOverrideController { ["Gacha"] = clip };
        for (int i = 1; i <= 11; i++)
            foreach (string rare in new[] { "N", "R", "SR", "SSR" }) draw.Find("Comet_Gold/Comet" + i.ToString("00") + "/" + rare).gameObject.SetActive(false);
        // The results panel holds their OK button (shown when all are out), which runs its CloseGachaResultOkButtonClick.
        Transform ok = Prefab("GachaTypeSelection/Prefabs/Hierarchy/GachaResultPanel").transform.Find("OkButton");
        Tap(ok, "CloseGachaResultOkButtonClick", ok.GetComponent<GachaTypeSelectionButtonController>());
        ok.gameObject.SetActive(false);
        // A result's egg is a note (tag Clef), as the results count them.
        Prefab("GachaTypeSelection/Prefabs/Hierarchy/EggThumbnail").tag = "Clef";
        // DeckSelect's and EditDeck's deck controller works on the screen's deck view.
        var deckSelect = Prefab("DeckSelect/Prefabs/Hierarchy/DeckSelect").GetComponent<DeckSelectSceneController>();
        deckSelect.DeckControllerInstance.DeckViewInstance = OneView(deckSelect.DeckControllerInstance.DeckViewInstance, deckSelect.DeckViewInstance);
        var editDeck = Prefab("Card/Prefabs/Hierarchy/EditDeck").GetComponent<EditDeckSceneController>();
        editDeck.DeckControllerInstance.DeckViewInstance = OneView(editDeck.DeckControllerInstance.DeckViewInstance, editDeck.DeckViewInstance);
        // Their deck view holds its five decks of nine cards and its five page dots (Deck1..5, Card1..9, DeckDots1..5: built names).
        foreach (Transform deckView in new[] { deckSelect.DeckViewInstance.transform, editDeck.DeckViewInstance.transform })
            for (int i = 1; i <= 5; i++)
            {
                deckView.Find("DeckDots" + i);
                for (int j = 1; j <= 9; j++) deckView.Find("DeckView/DeckScrollView/Deck" + i + "/Card" + j);
            }
        // The strengthen and limit break confirm screens' material slots: the view's MaterialCards is the object Cards holding card
        // sprites CardSprite1..CardSpriteN (built names), one for each material the screen takes.
        var strengthen = Prefab("Card/Prefabs/Hierarchy/ConfirmCardStrengthen").GetComponent<ConfirmCardStrengthenSceneController>();
        var limitBreak = Prefab("Card/Prefabs/Hierarchy/ConfirmCardLimitBreak").GetComponent<ConfirmCardLimitBreakSceneController>();
        foreach (var slots in new[] { Tuple.Create(strengthen.ConfirmCardStrengthenViewInstance.MaterialCards, 10), Tuple.Create(limitBreak.ConfirmCardLimitBreakViewInstance.MaterialCards, 4) })
        {
            slots.Item1.name = "Cards";
            for (int i = 1; i <= slots.Item2; i++) slots.Item1.transform.Find("CardSprite" + i).gameObject.AddComponent<CardSpriteComponent>();
        }
        // One object each: the footer's controller sits on the footer's view, and the card's stat labels and picture in the view's
        // card (the screen's controller finds them under itself, the views under their own objects).
        strengthen.ConfirmCardStrengthenFooterControllerInstance = OneView(strengthen.ConfirmCardStrengthenFooterControllerInstance,
            strengthen.ConfirmCardStrengthenFooterViewInstance.gameObject.AddComponent<ConfirmCardStrengthenFooterController>());
        limitBreak.ConfirmCardLimitBreakFooterControllerInstance = OneView(limitBreak.ConfirmCardLimitBreakFooterControllerInstance,
            limitBreak.ConfirmCardLimitBreakFooterViewInstance.gameObject.AddComponent<ConfirmCardLimitBreakFooterController>());
        foreach (GameObject card in new[] { strengthen.ConfirmCardStrengthenViewInstance.StrengthenCard, limitBreak.ConfirmCardLimitBreakViewInstance.LimitBreakCard })
            foreach (string child in new[] { "CardDataLabels", "CardGraphicSprite" }) card.transform.Find(child);
        // The card list's view sits on the screen's object (both find its no-card dialog and scroll bar under themselves); its
        // footer view holds the footer's controller (its sell, select and multi-select OK buttons call it).
        var cardList = Prefab("Card/Prefabs/Hierarchy/CardList").GetComponent<CardListSceneController>();
        cardList.CardListViewInstance = OneView(cardList.CardListViewInstance, cardList.gameObject.AddComponent<CardListView>());
        cardList.CardListFooterViewInstance.gameObject.AddComponent<CardListFooterController>();
        // Home holds MyRoomComponent (with home's view), which EditDeck asks to show a changed deck 1.
        Prefab("MyRoom/Prefabs/Hierarchy/MyRoom").AddComponent<MyRoomComponent>();
    }

    // The view (or controller) that a placeholder made for a field goes; the prefab's own takes its place.
    static T OneView<T>(T made, T view) where T : Component
    {
        UnityEngine.Object.DestroyImmediate(made.gameObject);
        return view;
    }

    /// <summary>
    /// Scene contents, placed when a scene loads. The scenes other than Main (whose CommonRoot makes them) hold the
    /// common objects that their scripts use without making them, from the prefabs CommonRoot uses.
    /// </summary>
    public static void Place(string scene)
    {
        // Scene Main's view object is named MainView (its scripts find it by that name).
        if (scene == "Main")
        {
            UnityEngine.Object.FindObjectOfType<MainSceneController>().MainViewInstance.name = "MainView";
            return;
        }
        if (SingletonMonoBehaviour<FadeSceneLoad>.Instance == null) UnityEngine.Object.Instantiate(Resources.Load("BrireFen/FadeSceneLoad/FadeSceneLoad"));
        if (SingletonMonoBehaviour<WebApiController>.Instance == null) UnityEngine.Object.Instantiate(Resources.Load("Common/Prefabs/Data/WebApiController"));
        if (BrireFen.Sound.SoundPlayer.Instance == null) UnityEngine.Object.Instantiate(Resources.Load("BrireFen/Sound/SoundPlayer"));
        if (NavigationController.Instance == null) UnityEngine.Object.Instantiate(Resources.Load("Common/Prefabs/Data/NavigationDialog"));
        if (BrireFen.AssetBundleSystem.AssetBundleResources.Instance == null) new GameObject("AssetBundleResources").AddComponent<BrireFen.AssetBundleSystem.AssetBundleResources>();
        // The quest result's list of items won holds its slots, Item01 to Item10 (built names).
        if (scene == "QuestResult")
            for (int i = 1; i <= 10; i++) UnityEngine.Object.FindObjectOfType<QuestResultSceneController>().transform.Find("Contents(Scrollable)/ItemsResult/Item" + i.ToString("00"));
        // The maintenance screen holds its view, which shows the schedule.
        if (scene == "Maintenance") UnityEngine.Object.FindObjectOfType<MaintenanceController>().gameObject.AddComponent<MaintenanceView>();
        // Scene TransferMain holds the transfer screens that its controller makes.
        if (scene == "TransferMain") UnityEngine.Object.FindObjectOfType<TransferMainSceneController>().LoadScenePrefabList =
            new[] { "Transfer", "TransferConfirm", "TransferLoad" }.Select(name => Prefab("Transfer/Prefabs/Hierarchy/" + name)).ToList();
        // The debug scene holds its menu, a popup list of its panels, and each panel hidden with its component.
        if (scene == "Debug") DebugScene(UnityEngine.Object.FindObjectOfType<DebugController>().transform);
        if (scene != "Quest") return;
        // The quest's battle view holds its three gauges.
        BattleView view = UnityEngine.Object.FindObjectOfType<QuestSceneController>().BattleControllerInstance.MyView;
        for (int i = 0; i < view.Gauges.Length; i++)
            if (view.Gauges[i] == null) view.Gauges[i] = view.transform.Find("Gauge" + i).GetComponent<GaugeComponent>();
    }

    static void DebugScene(Transform debug)
    {
        Popup(debug.Find("Menu/MenuPopupList"), "接続先", "アセットバンドル", "メモリ・FPS情報出力", "サウンド", "ステージセレクト解放", "アバター解放", "ガチャ");
        debug.Find("ReturnButton").gameObject.SetActive(false);
        // Each panel: its name, its component, and the popup list its component reads with the items it offers.
        var panels = new (string name, Type component, string popup, string[] items)[]
        {
            ("DbConnection", typeof(DbConnectionDebug), "DbConnectionPopupList", new[] { "develop" }),
            ("AssetBundle", typeof(AssetBundleDebug), "Popup List", new[] { "Cards" }),
            ("Sound", typeof(SoundDebug), "Popup List", new[] { "BGM-OP2-1014_4416" }),
            ("OutputInfoSetting", typeof(OutputSceneInfoDebug), "ShowInfoPopupList", new[] { "表示", "非表示" }),
            ("StageSelect", typeof(StageSelectDebug), "StageSelectPopupList", new string[0]),
            ("AvatarReleaseMode", typeof(AvatarReleaseDebug), "AvatarReleasePopupList", new[] { "リン", "レン\r", "ルカ\r", "カイト\r", "メイコ" }),
            ("Gacha", typeof(GachaDebug), null, null),
        };
        Popup(debug.Find("OutputInfoSetting/ShowFPSPopupList"), "FPS表示", "FPS非表示");
        foreach (var panel in panels)
        {
            Transform t = debug.Find(panel.name);
            t.gameObject.SetActive(false);
            if (panel.popup != null) Popup(t.Find(panel.popup), panel.items);
            t.gameObject.AddComponent(panel.component);
        }
    }

    static void Popup(Transform t, params string[] items)
    {
        var list = t.gameObject.AddComponent<UIPopupList>();
        list.items.AddRange(items);
        list.value = items.FirstOrDefault();
    }

    static GameObject Prefab(string path) => (GameObject)Resources.Load(path);

    // A button that runs a script's method on click, as a prefab wires it.
    static void Tap(Transform button, string method, MonoBehaviour script) => button.GetComponent<UIButton>().onClick.Add(new EventDelegate(script, method));
}
