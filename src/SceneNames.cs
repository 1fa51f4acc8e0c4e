/*
 * Gives each scene a string constant and maps every name except one to a DisplayType through
 * SceneDisplayTypeDictionary, a shared static map that callers read by scene name. Each constant's
 * value is spelled exactly like its identifier, and the constants themselves are the dictionary
 * keys, so a name and its display type are linked by one string. Lookups use the default string
 * comparer of Dictionary, which is ordinal and case-sensitive.
 */
using System.Collections.Generic;

/// <summary>
/// Being static, the class holds only the constants and the map and cannot be instantiated. Const
/// values are copied into calling assemblies at compile time, so changing a value also means
/// rebuilding those callers.
/// </summary>
public static class SceneNames {
    
    /// <summary>
    /// No member is given an explicit value, so the members number 0 to 3 in the order written and
    /// default(DisplayType) is Normal; reordering them changes any stored or compared integer.
    /// </summary>
    public enum DisplayType {
        /// <summary>
        /// Most scenes map here, including TransferMenu, EtcMenu and SettingMenu despite their
        /// names.
        /// </summary>
        Normal,
        /// <summary>
        /// Full is given to Main, MainLoad, CardStrengthenResult, CardStrengthenAnimation,
        /// GachaResult and AuthenticationError.
        /// </summary>
        Full,
        /// <summary>
        /// NormalMenu is given to ShareMenu, CardMenu, FriendMenu, CostumeMenu, MyRoom, Shop,
        /// QuestAreaSelect and GachaTypeSelection.
        /// </summary>
        NormalMenu,
        /// <summary>
        /// Independence is given to Title, Load, Stage, Quest, BattleStage, QuestResult,
        /// Maintenance and Debug; the trailing comma after this member is legal C#.
        /// </summary>
        Independence,
    }

    /// <summary>
    /// Main maps to Full, and because the value matches the identifier, the literal "Main" and
    /// SceneNames.Main are the same dictionary key.
    /// </summary>
    public const string Main = "Main";
    public const string ShareMenu = "ShareMenu";
    public const string Stage = "Stage";
    public const string Quest = "Quest";
    public const string AssetBundleDownloadScene = "AssetBundleDownloadScene";
    public const string BattleStage = "BattleStage";
    public const string CardBook = "CardBook";
    public const string CardBox = "CardBox";
    public const string CardEvolution = "CardEvolution";
    public const string CardLimitBreak = "CardLimitBreak";
    public const string CardMenu = "CardMenu";
    public const string CardSell = "CardSell";
    /// <summary>
    /// CardStrengthen is Normal, while its two follow-up scenes, CardStrengthenAnimation and
    /// CardStrengthenResult, are both Full.
    /// </summary>
    public const string CardStrengthen = "CardStrengthen";
    public const string CardStrengthenAnimation = "CardStrengthenAnimation";
    public const string CardStrengthenResult = "CardStrengthenResult";
    /// <summary>
    /// The dictionary writes this key as SceneNames.Common, which is the same constant as plain
    /// Common.
    /// </summary>
    public const string Common = "Common";
    public const string DeckSelect = "DeckSelect";
    public const string EditDeck = "EditDeck";
    public const string Explain = "Explain";
    public const string FriendApply = "FriendApply";
    public const string FriendInfo = "FriendInfo";
    public const string FriendList = "FriendList";
    public const string FriendMenu = "FriendMenu";
    public const string FriendSearch = "FriendSearch";
    public const string FriendSelect = "FriendSelect";
    /// <summary>
    /// AuthenticationErrorSceneController loads the literal "Title", the same string as this
    /// constant, so changing this value alone would not change that load.
    /// </summary>
    public const string Title = "Title";
    public const string Transfer = "Transfer";
    public const string TransferConfirm = "TransferConfirm";
    public const string TransferCreateID = "TransferCreateID";
    public const string TransferCreateIDConfirm = "TransferCreateIDConfirm";
    /// <summary>
    /// TransferMain is the one constant with no dictionary entry:
    /// SceneDisplayTypeDictionary[TransferMain] throws KeyNotFoundException, while TryGetValue
    /// returns false with Normal as the out value.
    /// </summary>
    public const string TransferMain = "TransferMain";
    public const string TransferLoad = "TransferLoad";
    public const string TransferMenu = "TransferMenu";
    /// <summary>
    /// Load maps to Independence, while MainLoad below maps to Full; they are separate keys with
    /// different display types.
    /// </summary>
    public const string Load = "Load";
    public const string MainLoad = "MainLoad";
    public const string WebView = "WebView";
    public const string Adventure = "Adventure";
    public const string CostumeMenu = "CostumeMenu";
    public const string CostumeChange = "CostumeChange";
    public const string CostumeCharacterChange = "CostumeCharacterChange";
    public const string CostumeEnhance = "CostumeEnhance";
    public const string CostumeBook = "CostumeBook";
    public const string CostumeRecycle = "CostumeRecycle";
    public const string CostumeBox = "CostumeBox";
    public const string CostumeMaterialBox = "CostumeMaterialBox";
    public const string EventSpace = "EventSpace";
    public const string Friend = "Friend";
    /// <summary>
    /// Gacha is Normal, GachaTypeSelection is NormalMenu and GachaResult is Full, so the three
    /// gacha scenes use three different types.
    /// </summary>
    public const string Gacha = "Gacha";
    public const string GachaTypeSelection = "GachaTypeSelection";
    public const string Home = "Home";
    public const string LiveHouse = "LiveHouse";
    public const string Mail = "Mail";
    public const string MyRoom = "MyRoom";
    public const string Present = "Present";
    public const string SelectUser = "SelectUser";
    public const string SellCard = "SellCard";
    public const string Shop = "Shop";
    public const string StoneShop = "StoneShop";
    public const string Top = "Top";
    public const string Tutorial = "Tutorial";
    public const string TutorialSecond = "TutorialSecond";
    public const string EtcMenu = "EtcMenu";
    public const string SettingMenu = "SettingMenu";
    public const string Setting = "Setting";
    public const string SoundSetting = "SoundSetting";
    public const string PlayerSetting = "PlayerSetting";
    public const string Profile = "Profile";
    public const string WalkThrough = "WalkThrough";
    public const string Special = "Special";
    public const string Help = "Help";
    public const string Inquiry = "Inquiry";
    public const string Invite = "Invite";
    public const string PurchaseHistory = "PurchaseHistory";
    public const string Rule = "Rule";
    public const string Credit = "Credit";
    public const string StageSelect = "StageSelect";
    public const string StageSelectBefore = "StageSelectBefore";
    /// <summary>
    /// QuestAreaSelect is NormalMenu, but QuestStageSelect below it is Normal.
    /// </summary>
    public const string QuestAreaSelect = "QuestAreaSelect";
    public const string QuestStageSelect = "QuestStageSelect";
    public const string SceneTemplate = "SceneTemplate";
    public const string CardList = "CardList";
    public const string CardDetail = "CardDetail";
    public const string Debug = "Debug";
    public const string ConfirmCardLimitBreak = "ConfirmCardLimitBreak";
    public const string ConfirmCardStrengthen = "ConfirmCardStrengthen";
    public const string PresentList = "PresentList";
    public const string MissionList = "MissionList";
    public const string GachaResult = "GachaResult";
    public const string ProfileEdit = "ProfileEdit";
    public const string ProfileDetail = "ProfileDetail";
    public const string Announce = "Announce";
    public const string Maintenance = "Maintenance";
    public const string AuthenticationError = "AuthenticationError";
    public const string CardBoxExpand = "CardBoxExpand";
    public const string CostumeBoxExpand = "CostumeBoxExpand";
    public const string QuestResult = "QuestResult";
    /// <summary>
    /// BGMSetting and the avatar constants after it also close the dictionary's list of entries,
    /// all with Normal.
    /// </summary>
    public const string BGMSetting = "BGMSetting";
    /// <summary>
    /// The costume lists of the other version's avatar pages (MC_AvatarList, MC_AvatarIcon).
    /// </summary>
    public const string AvatarBook = "AvatarBook";
    /// <summary>
    /// AvatarBox, AvatarChange, AvatarRankup and AvatarRecycle map to Normal, as AvatarBook does.
    /// </summary>
    public const string AvatarBox = "AvatarBox";
    public const string AvatarChange = "AvatarChange";
    public const string AvatarRankup = "AvatarRankup";
    public const string AvatarRecycle = "AvatarRecycle";

    /// <summary>
    /// The collection initializer calls Add once per pair while the type initializer runs, so a
    /// repeated key would throw ArgumentException, surfacing as TypeInitializationException when
    /// this field is first read. The field is neither readonly nor wrapped, so any code can add,
    /// replace or remove entries at run time, and every reader sees the change. For example,
    /// SceneDisplayTypeDictionary[SceneNames.Shop] returns DisplayType.NormalMenu.
    /// </summary>
    public static Dictionary<string, DisplayType> SceneDisplayTypeDictionary = new Dictionary<string, DisplayType>(){
        {Main, DisplayType.Full},
        {Stage, DisplayType.Independence},
        {Quest, DisplayType.Independence},
        {AssetBundleDownloadScene, DisplayType.Normal},
        {ShareMenu, DisplayType.NormalMenu},
        {BattleStage, DisplayType.Independence},
        {CardBook, DisplayType.Normal},
        {CardBox, DisplayType.Normal},
        {CardEvolution, DisplayType.Normal},
        {CardLimitBreak, DisplayType.Normal},
        {CardMenu, DisplayType.NormalMenu},
        {CardSell, DisplayType.Normal},
        {CardStrengthen, DisplayType.Normal},
        {CardStrengthenResult, DisplayType.Full},
        {CardStrengthenAnimation, DisplayType.Full},
        {SceneNames.Common, DisplayType.Normal},
        {DeckSelect, DisplayType.Normal},
        {EditDeck, DisplayType.Normal},
        {Explain, DisplayType.Normal},
        {FriendApply, DisplayType.Normal},
        {FriendInfo, DisplayType.Normal},
        {FriendList, DisplayType.Normal},
        {FriendMenu, DisplayType.NormalMenu},
        {FriendSearch, DisplayType.Normal},
        {FriendSelect, DisplayType.Normal},
        {Title, DisplayType.Independence},
        {Transfer, DisplayType.Normal},
        {TransferConfirm, DisplayType.Normal},
        {TransferCreateID, DisplayType.Normal},
        {TransferCreateIDConfirm, DisplayType.Normal},
        {TransferLoad, DisplayType.Normal},
        {TransferMenu, DisplayType.Normal},
        {Load, DisplayType.Independence},
        {WebView, DisplayType.Normal},
        {Adventure, DisplayType.Normal},
        {CostumeMenu, DisplayType.NormalMenu},
        {CostumeChange, DisplayType.Normal},
        {CostumeCharacterChange, DisplayType.Normal},
        {CostumeEnhance, DisplayType.Normal},
        {CostumeBook, DisplayType.Normal},
        {CostumeRecycle, DisplayType.Normal},
        {CostumeBox, DisplayType.Normal},
        {CostumeMaterialBox, DisplayType.Normal},
        {EventSpace, DisplayType.Normal},
        {Friend, DisplayType.Normal},
        {Gacha, DisplayType.Normal},
        {Home, DisplayType.Normal},
        {LiveHouse, DisplayType.Normal},
        {Mail, DisplayType.Normal},
        {MyRoom, DisplayType.NormalMenu},
        {Present, DisplayType.Normal},
        {SelectUser, DisplayType.Normal},
        {SellCard, DisplayType.Normal},
        {Shop, DisplayType.NormalMenu},
        {StoneShop, DisplayType.Normal},
        {Top, DisplayType.Normal},
        {Tutorial, DisplayType.Normal},
        {TutorialSecond, DisplayType.Normal},
        {EtcMenu, DisplayType.Normal},
        {SettingMenu, DisplayType.Normal},
        {SoundSetting, DisplayType.Normal},
        {PlayerSetting, DisplayType.Normal},
        {Setting, DisplayType.Normal},
        {Profile, DisplayType.Normal},
        {WalkThrough, DisplayType.Normal},
        {Special, DisplayType.Normal},
        {Help, DisplayType.Normal},
        {Inquiry, DisplayType.Normal},
        {Invite, DisplayType.Normal},
        {PurchaseHistory, DisplayType.Normal},
        {Rule, DisplayType.Normal},
        {Credit, DisplayType.Normal},
        {StageSelect, DisplayType.Normal},
        {StageSelectBefore, DisplayType.Normal},
        {QuestAreaSelect, DisplayType.NormalMenu},
        {QuestStageSelect, DisplayType.Normal},
        {MainLoad, DisplayType.Full},
        {SceneTemplate, DisplayType.Normal},
        {CardList, DisplayType.Normal},
        {CardDetail, DisplayType.Normal},
        {Debug, DisplayType.Independence},
        {ConfirmCardLimitBreak, DisplayType.Normal},
        {ConfirmCardStrengthen, DisplayType.Normal},
        {GachaTypeSelection, DisplayType.NormalMenu},
        {PresentList, DisplayType.Normal},
        {MissionList, DisplayType.Normal},
        {GachaResult, DisplayType.Full},
        {ProfileEdit, DisplayType.Normal},
        {ProfileDetail, DisplayType.Normal},
        {Announce, DisplayType.Normal},
        {Maintenance, DisplayType.Independence},
        {AuthenticationError, DisplayType.Full},
        {CardBoxExpand, DisplayType.Normal},
        {CostumeBoxExpand, DisplayType.Normal},
        {QuestResult, DisplayType.Independence},
        {BGMSetting, DisplayType.Normal},
        {AvatarBook, DisplayType.Normal},
        {AvatarBox, DisplayType.Normal},
        {AvatarChange, DisplayType.Normal},
        {AvatarRankup, DisplayType.Normal},
        {AvatarRecycle, DisplayType.Normal}
    };

}
