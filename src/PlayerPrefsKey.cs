/*
 * Wraps Unity PlayerPrefs reads and writes in static getters and setters, and also holds static
 * in-memory flags shared across scenes. The pet stats are stored as floats, and each getter
 * returns a default until its stat is first written. Four of the stat setters raise
 * PlayerStateChange after writing, so listeners can refresh. Coins, farm counters and the food
 * list are read-modify-write: the current value is read, the change is applied, then the result is
 * clamped or pruned and written back. SaveExitTime stores the exit moment as a "month-seconds"
 * string, and getSurplusTimeCount parses it back into idle minutes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class PlayerPrefsKey
{
    /// <summary>
    /// The setters below pass 0 for happy, 1 for clean, 3 for sleep and 2 for hunger; the
    /// intelligence setter raises nothing.
    /// </summary>
    public delegate void ValueChange(int State);
    /// <summary>
    /// This is a plain static delegate field, not an event, so any code can assign or invoke it.
    /// Subscribers added with += stay attached until they are removed.
    /// </summary>
    public static ValueChange PlayerStateChange;

    public static bool isStartGame;
    public static bool isBotInited;
    public static bool isLetterRunnerWin;

    public static bool IsUpGrade;

    public static float PreviousTime = 0;
    public static bool HaveMoveBall = false;

    /// <summary>
    /// These strings are the persisted PlayerPrefs keys. Changing any of them leaves values already
    /// saved under the old key unread.
    /// </summary>
    private const string PlayerStateHappyName = "State_Happy";
    private const string PlayerStateCleanName = "State_Clean";
    private const string PlayerStateSleepName = "State_Sleep";
    private const string PlayerStateHungerName = "State_Hunger";
    private const string PlayerStateIntelligenceName = "State_Intelligence";
    private const string PlayerStateIsSleep = "PlayerIsSleep";

    private const string PlayerCurrentDress = "PlayerCurrentDress";
    private const string GameGuideIsUse = "GameGuideIsUse";

    private const string GamePetName = "GamePetName";
    private const string GameCurrentLevel = "GameCurrentLevel";
    private const string GameCurrentExp = "GameCurrentExp";
    private const string GameExitTime = "GameExitTime";

    /// <summary>
    /// The key text must stay exactly as written because it is what is stored. The per-field keys
    /// below are formed by putting a field name in front of these suffixes.
    /// </summary>
    private const string FarmFieldUnLockNum = "FarmFieldUnLuckNum";
    private const string FarmFieldIsUse = "FarmFieldIsUse";
    private const string FarmFieldTagNum = "FamrFieldTagNum";
    private const string FarmFieldTypeNum = "FamrFieldTypeNum";
    private const string FarmFieldExpNum = "FamrFieldExpNum";
    private const string FarmFieldPlantNum = "FarmFieldPlantNum";

    public const string TTS_Pitch = "TTS_Pitch";
    public const string TTS_Rate = "TTS_Rate";
    public const string TTS_Volume = "TTS_Volume";
    public const string TTS_Locale = "TTS_Locale";
    public const string Repeat_Pitch = "Repeat_Pitch";
    public const string Repeat_Volume = "Repeat_Volume";

    public static PlayerAniController.PlayerType CurrentPlayerType;

    public static int changeRoomNumber = 0;
    public static int changeRoomShowAdsNumber = 0;
    /// <summary>
    /// True once changeRoomNumber reaches a threshold derived from n = changeRoomShowAdsNumber.
    /// With n = 0 the threshold is 0, so the result is true at once. Otherwise the threshold is
    /// (n+2)(n+1)/2, so n = 2 needs 6. For the one identifier tested below it is (n+3)(n+2)/2, so n
    /// = 2 needs 10. The threshold rises as n rises.
    /// </summary>
    public static bool CanShowAds
    {
        get
        {
            int condition = changeRoomShowAdsNumber;
            if(changeRoomShowAdsNumber!=0)
            {
                if(Application.identifier.CompareTo("com.lily.talking.bird")==0)
                {
                    condition = (condition + 3) * (condition + 2) / 2;
                }
                else
                {
                    condition = (condition + 2) * (condition + 1) / 2;
                }
            }

            if (changeRoomNumber >= condition)
            {
                return true;
            }
            return false;
        }
    }
    public static bool IsShowAdsBefore = false;
    public static bool IsShowNativeMore = false;

    /// <summary>
    /// Reads true until the setter has run once. The setter ignores value and always stores 1, so
    /// even assigning false marks the install as seen.
    /// </summary>
    public static bool IsFirstInstall
    {
        get
        {
            if (PlayerPrefs.GetInt("IsFirstInstall", 0) == 0)
            {
                return true;
            }
            return false;
        }

        set
        {
            PlayerPrefs.SetInt("IsFirstInstall",1);
        }
    }

    /// <summary>
    /// A negative Coins spends. A result below zero is stored as 0 rather than refused, so spending
    /// 80 from a balance of 50 leaves 0. A caller that must refuse the purchase has to check
    /// GetGameCoins first. The HUD is refreshed only when its instance exists.
    /// </summary>
    public static void AddGameCoins(int Coins)
    {
        int number = GetGameCoins() + Coins;
        if(number<0)
        {
            PlayerPrefs.SetInt("GameCoins",0);
        }
        else
        {
            PlayerPrefs.SetInt("GameCoins",number);
        }
        if(UIHUD.instance)
        {
            UIHUD.instance.ChangeCurrentCoin();
        }
    }
    public static int GetGameCoins()
    {
        // Until the first write, the balance reads as 200, so a fresh save starts with that many
        // coins.
        return PlayerPrefs.GetInt("GameCoins", 200);
    }
    public static void SetStateHappyData(float _value)
    {
        // The value is stored as given, without clamping. The callback runs after the write, so a
        // handler that calls GetStateHappyData sees the new value.
        PlayerPrefs.SetFloat(PlayerStateHappyName,_value);
        if(PlayerStateChange != null)
        {
            PlayerStateChange(0);
        }
    }

    public static void SetStateCleanData(float _value)
    {
        PlayerPrefs.SetFloat(PlayerStateCleanName, _value);
        if (PlayerStateChange != null)
        {
            PlayerStateChange(1);
        }
    }

    public static void SetStateSleepData(float _value)
    {
        PlayerPrefs.SetFloat(PlayerStateSleepName, _value);
        // Sleep raises code 3 and hunger raises code 2, so the codes do not follow the order of
        // the setters.
        if (PlayerStateChange != null)
        {
            PlayerStateChange(3);
        }
    }

    public static void SetStateHungerData(float _value)
    {
        PlayerPrefs.SetFloat(PlayerStateHungerName, _value);
        if (PlayerStateChange != null)
        {
            PlayerStateChange(2);
        }
    }
    /// <summary>
    /// Intelligence is written without raising PlayerStateChange, so listeners are not told about
    /// this change.
    /// </summary>
    public static void SetStateIntelligenceData(float _value)
    {
        PlayerPrefs.SetFloat(PlayerStateIntelligenceName, _value);
    }

    /// <summary>
    /// Until their setters first run, the stat getters return 65 for happy, 30 for clean, 55 for
    /// sleep, 30 for hunger and 55 for intelligence. These act as the starting stats of a fresh
    /// save.
    /// </summary>
    public static float GetStateHappyData()
    {
        return PlayerPrefs.GetFloat(PlayerStateHappyName, 65.0f);
    }

    public static float GetStateCleanData()
    {
        return PlayerPrefs.GetFloat(PlayerStateCleanName, 30.0f);
    }

    public static float GetStateSleepData()
    {
        return PlayerPrefs.GetFloat(PlayerStateSleepName, 55.0f);
    }

    public static float GetStateHungerData()
    {
        return PlayerPrefs.GetFloat(PlayerStateHungerName, 30.0f);
    }
    public static float GetStateIntelligenceData()
    {
        return PlayerPrefs.GetFloat(PlayerStateIntelligenceName, 55.0f);
    }

    /// <summary>
    /// Stored as the int 1 or 0, and the getter treats only exactly 1 as true. This persisted flag
    /// is separate from the in-memory PlayerIsSleep field, which is what PlayerSleepControl reads.
    /// Nothing here keeps the two in step.
    /// </summary>
    public static void SetStatePLayerIsSleepData(bool _value)
    {
        if (_value)
        {
            PlayerPrefs.SetInt(PlayerStateIsSleep, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerStateIsSleep, 0);
        }
    }

    public static bool GetStatePLayerIsSleepData()
    {
        var _value = PlayerPrefs.GetInt(PlayerStateIsSleep, 0);
        if (_value == 1)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// In-memory sleep flag that PlayerSleepControl reads when it is enabled. It starts false on
    /// every run, whatever the saved flag holds.
    /// </summary>
    public static bool PlayerIsSleep = false;

    public static void SetPlayerCurrentDress(int _value)
    {
        PlayerPrefs.SetInt(PlayerCurrentDress,_value);
    }

    public static int GetPlayerCurrentDress()
    {
        return PlayerPrefs.GetInt(PlayerCurrentDress,0);
    }

    public static void SetGameCurrentLevelData(int _value)
    {
        PlayerPrefs.SetInt(GameCurrentLevel,_value);
    }
    public static void SetGameCurrentExpData(float _value)
    {
        PlayerPrefs.SetFloat(GameCurrentExp,_value);
    }

    /// <summary>
    /// A fresh save starts at level 1 with 0 experience.
    /// </summary>
    public static int GetGameCurrentLevelData()
    {
        return PlayerPrefs.GetInt(GameCurrentLevel,1);
    }
    public static float GetGameCurrentExpData()
    {
        return PlayerPrefs.GetFloat(GameCurrentExp, 0f);
    }

    /// <summary>
    /// Holds the "month-secondsInMonth" string built by SaveExitTime. It is empty until the first
    /// save, and getSurplusTimeCount turns that empty value into 0 minutes.
    /// </summary>
    public static void SetGameExitTimeData(string _time)
    {
        PlayerPrefs.SetString(GameExitTime,_time);
    }

    public static string GetGameExitTimeData()
    {
        return PlayerPrefs.GetString(GameExitTime,string.Empty);
    }

    public static void SetGamePetNameData(string _value)
    {
        PlayerPrefs.SetString(GamePetName,_value);
    }

    public static string GetGamePetNameData()
    {
        return PlayerPrefs.GetString(GamePetName,"Pet");
    }

    /// <summary>
    /// One-way flag: nothing here clears it once it is set.
    /// </summary>
    public static void SetGameGuideIsUse()
    {
        PlayerPrefs.SetInt(GameGuideIsUse,1);
    }

    public static bool GetGameGuideIsUse()
    {
        if(PlayerPrefs.GetInt(GameGuideIsUse,0)==0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Increments rather than sets, so each call unlocks one more field. From the default of 1, the
    /// first call stores 2.
    /// </summary>
    public static void SetFameFieldUnLockNum()
    {
        PlayerPrefs.SetInt(FarmFieldUnLockNum,GetFameFieldUnLockNum()+1);
    }
    public static int GetFameFieldUnLockNum()
    {
        return PlayerPrefs.GetInt(FarmFieldUnLockNum, 1);
    }

    /// <summary>
    /// The key is _fieldname joined to the suffix constant, so every field name gets its own slot.
    /// The same name must be passed to the matching getter.
    /// </summary>
    public static void SetFameIsUse(string _fieldname,bool _value)
    {
        if (_value)
        {
            PlayerPrefs.SetInt(_fieldname + FarmFieldIsUse, 1);
        }
        else
        {
            PlayerPrefs.SetInt(_fieldname + FarmFieldIsUse, 0);
        }
    }

    public static bool GetFameIsUse(string _fieldname)
    {
        if(PlayerPrefs.GetInt(_fieldname+FarmFieldIsUse,0)==0)
        {
            return false;
        }
        return true;
    }

    public static void SetFameTagNum(string _fieldname,int _typetag)
    {
        PlayerPrefs.SetInt(_fieldname+FarmFieldTagNum,_typetag);
    }

    public static int GetFameTagNum(string _fieldname)
    {
        return PlayerPrefs.GetInt(_fieldname + FarmFieldTagNum, 0);
    }

    public static void SetFameTypeNum(string _fieldname,int _typetag)
    {
        PlayerPrefs.SetInt(_fieldname + FarmFieldTypeNum, _typetag);
    }

    public static int GetFameTypeNum(string _fieldname)
    {
        return PlayerPrefs.GetInt(_fieldname + FarmFieldTypeNum, 0);
    }

    public static void SetFameExpNum (float _value)
    {
        PlayerPrefs.SetFloat(FarmFieldTypeNum , _value);
    }

    public static float GetFameExpNum()
    {
        return PlayerPrefs.GetFloat(FarmFieldTypeNum, 100f);
    }

    /// <summary>
    /// Adds _plantnum, which is negative to consume, to the count stored for this tag, and clamps
    /// the result at 0. With 3 stored and a change of -5, the method stores 0. The key is the
    /// constant followed by the tag's digits, so tag 7 reads and writes its own slot.
    /// </summary>
    public static void SetFameFieldPlantNum(int _planttag,int _plantnum)
    {
        int plantnum =GetFameFieldPlantNum(_planttag) + _plantnum;
        if ( plantnum<0 ){
            plantnum = 0;
        }
        PlayerPrefs.SetInt(FarmFieldPlantNum+_planttag.ToString(),plantnum);
    }

    public static int GetFameFieldPlantNum(int _planttag)
    {
        return PlayerPrefs.GetInt(FarmFieldPlantNum + _planttag.ToString(), 0);
    }

    /// <summary>
    /// Returns whole minutes since the saved exit, worked out from seconds within the month. A save
    /// of "5-295200" (day 3, 10:00:00) read at day 3, 10:30:00 gives 297000, and (297000-295200)/60
    /// = 30. When the month differs, the method returns the fixed 10000 instead.
    /// </summary>
    public static int getSurplusTimeCount ()
    {
        int restingTime = 0;
        int monthNow = System.DateTime.Now.Month;
        int dayNow = System.DateTime.Now.Day;
        int hourNow = System.DateTime.Now.Hour;
        int minuteNow = System.DateTime.Now.Minute;
        int secondNow = System.DateTime.Now.Second;
        int secondInMonthNow = timeChangeToSecond(dayNow,hourNow,minuteNow,secondNow);

        string exittime = PlayerPrefsKey.GetGameExitTimeData();
        string[] timeStr = exittime.Split ('-');
        // An empty saved string splits into a single element, so a missing save ends up here and
        // reports 0.
        if (timeStr.Length <= 1) {
            return 0;
        }
        // int.Parse throws if a part is not numeric. Only strings in the shape SaveExitTime writes
        // are expected here.
        int monthBefore = int.Parse(timeStr[0]);
        int secondBefore = int.Parse(timeStr[1]);

        if(monthNow != monthBefore)
        {
            restingTime = 10000;//大于1天以上直接判断为起码休息了一天
        }
        else
        {
            // Integer division truncates to whole minutes, so 119 seconds counts as 1.
            restingTime = (secondInMonthNow - secondBefore) / 60;
        }
        return restingTime;
    }

    /// <summary>
    /// Uses local time, as getSurplusTimeCount does, so both ends of the interval are read from the
    /// same clock.
    /// </summary>
    public static void SaveExitTime()
    {
        string exittime = string.Empty;

        int monthNow = System.DateTime.Now.Month;
        int dayNow = System.DateTime.Now.Day;
        int hourNow = System.DateTime.Now.Hour;
        int minuteNow = System.DateTime.Now.Minute;
        int secondNow = System.DateTime.Now.Second;

        exittime = monthNow.ToString() + "-" + timeChangeToSecond(dayNow, hourNow, minuteNow, secondNow).ToString();
        SetGameExitTimeData(exittime);
    }

    /// <summary>
    /// Counts seconds from the day number as given, and DateTime days start at 1. So day 1 at
    /// 00:00:00 gives 86400, not 0. Only the difference between two results is meaningful.
    /// </summary>
    public static int timeChangeToSecond (int day,int hour,int minute ,int second)
    {
        int result = second + minute * 60 + hour * 60 * 60 + day * 24 * 60*60;
        return result;
    }

    /// <summary>
    /// Food is saved as an indexed list. CurrentFoodCount holds the length, and the keys
    /// CurrentFood0 up to CurrentFood(count-1) hold the entries. Slots at or beyond the count are
    /// never read, even if an old string is still stored there.
    /// </summary>
    public static List <string> GetCurrentFood()
    {
        List<string> _result = new List<string>();
        int count = PlayerPrefs.GetInt("CurrentFoodCount", 0);
        for ( int i=0;i<count;i++ )
        {
            _result.Add(PlayerPrefs.GetString("CurrentFood" + i.ToString(), string.Empty));
        }
        return _result;
    }

    /// <summary>
    /// Rewrites the whole list. A matching entry has its count changed and is dropped at zero or
    /// below. With no match and num of at least 1, "name+num+_add_value" is appended. Given
    /// "Apple+2+5", num -2 removes the entry and num 3 makes it "Apple+5+5", which keeps the stored
    /// value and ignores _add_value. A negative num for an absent name changes nothing.
    /// </summary>
    public static void AddCurrentFood(string name , int num,float _add_value)
    {
        List<string> _foodlist = GetCurrentFood();
        bool _find = false;
        for ( int i=0;i<_foodlist.Count;i++ )
        {
            // Entries are stored as "name+count+value" and matched by the whole name. A stored
            // entry without '+' would throw on _temp[1].
            string[] _temp = _foodlist[i].Split('+');
            if(_temp[0] == name)
            {
                _find = true;
                int _number = int.Parse(_temp[1]) + num;
                if (_number <=0) {
                    _foodlist.RemoveAt (i);
                } else {
                    _foodlist[i] = _temp[0] + "+" + _number+"+"+_temp[2];
                }
                break;
            }
            else
            {
                _find = false;
            }
        }
        if(!_find && num >=1)
        {
            _foodlist.Add(name + "+" + num+"+"+_add_value);
        }

        // The remaining entries are written back at their new indices, so a removal shifts later
        // items down by one. The count is written last, and it limits what GetCurrentFood reads.
        for(int i=0;i<_foodlist.Count;i++)
        {
            PlayerPrefs.SetString("CurrentFood" + i.ToString(),_foodlist[i]);
        }
        PlayerPrefs.SetInt("CurrentFoodCount",_foodlist.Count);
    }

    /// <summary>
    /// Only the count is reset. The stored CurrentFood strings stay but are ignored, and later adds
    /// overwrite them from index 0.
    /// </summary>
    public static void RemoveAllFood()
    {
        PlayerPrefs.SetInt("CurrentFoodCount",0);
    }
    public static int GetCurrentFoodNum(string _name)
    {
        int result = 0;
        List<string> _foodlist = GetCurrentFood();
        foreach(string _s in _foodlist)
        {
            string[] _temp = _s.Split('+');
            // The entry whose name is _name wins. If nothing matches, the result is 0.
            if (_temp[0] == _name) {
                result = int.Parse(_temp[1]);
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Puppy, HuskyDog, PuppyAndChick and Dog all map to "Dog". Any type without a case of its own,
    /// such as Bird or Unicorn, falls through to "Dog" too.
    /// </summary>
    public static string GetPlayerkeyWords(PlayerAniController.PlayerType _CurrentPlayerType)
    {
        string _result = string.Empty;
        switch (_CurrentPlayerType)
        {
            case PlayerAniController.PlayerType.Calf:
                _result = "Calf";
                break;
            case PlayerAniController.PlayerType.Cat:
                _result = "Cat";
                break;
            case PlayerAniController.PlayerType.Chick:
                _result = "Chick";
                break;
            case PlayerAniController.PlayerType.Puppy:
                _result = "Dog";
                break;
            case PlayerAniController.PlayerType.Dragon:
                _result = "Dragon";
                break;
            case PlayerAniController.PlayerType.HuskyDog:
                _result = "Dog";
                break;
            case PlayerAniController.PlayerType.Monkey:
                _result = "Monkey";
                break;
            case PlayerAniController.PlayerType.Mouse:
                _result = "Mouse";
                break;
            case PlayerAniController.PlayerType.Pig:
                _result = "Pig";
                break;
            case PlayerAniController.PlayerType.Pony:
                _result = "Pony";
                break;
            case PlayerAniController.PlayerType.PuppyAndChick:
                _result = "Dog";
                break;
            case PlayerAniController.PlayerType.Rabbit:
                _result = "Rabbit";
                break;
            case PlayerAniController.PlayerType.Sheep:
                _result = "Sheep";
                break;
            case PlayerAniController.PlayerType.Snake:
                _result = "Snake";
                break;
            case PlayerAniController.PlayerType.Tiger:
                _result = "Tiger";
                break;
            case PlayerAniController.PlayerType.Dog:
                _result = "Dog";
                break;
            default:
                _result = "Dog";
                break;
        }
        return _result;
    }

    public static string CurrentPlayerName
    {
        get {
            // Defaults to "Cat" until it is set. It has no link to CurrentPlayerType or
            // GetPlayerType.
            return PlayerPrefs.GetString("CurrentPlayerName","Cat");
        }
        set {
            PlayerPrefs.SetString("CurrentPlayerName",value);
        }
    }

    /// <summary>
    /// Picks the pet type by exact match on Application.productName and also caches it in the
    /// static CurrentPlayerType, so each call refreshes that field. Two different names map to
    /// HuskyDog, and an unmatched name falls back to Puppy.
    /// </summary>
    public static PlayerAniController.PlayerType GetPlayerType()
    {
        switch(Application.productName)
        {
            case "Talking Calf":
                CurrentPlayerType = PlayerAniController.PlayerType.Calf;
                break;
            case "Talking Cat":
                CurrentPlayerType = PlayerAniController.PlayerType.Cat;
                break;
            case "Talking Chick":
                CurrentPlayerType = PlayerAniController.PlayerType.Chick;
                break;
            case "Talking Puppy":
                CurrentPlayerType = PlayerAniController.PlayerType.Puppy;
                break;
            case "Talking Dragon":
                CurrentPlayerType = PlayerAniController.PlayerType.Dragon;
                break;
            case "Talking HuskyDog":
                CurrentPlayerType = PlayerAniController.PlayerType.HuskyDog;
                break;
            case "Talking Monkey":
                CurrentPlayerType = PlayerAniController.PlayerType.Monkey;
                break;
            case "Talking Mouse":
                CurrentPlayerType = PlayerAniController.PlayerType.Mouse;
                break;
            case "Talking Piggy":
                CurrentPlayerType = PlayerAniController.PlayerType.Pig;
                break;
            case "Talking Pony":
                CurrentPlayerType = PlayerAniController.PlayerType.Pony;
                break;
            case "Talking Rabbit":
                CurrentPlayerType = PlayerAniController.PlayerType.Rabbit;
                break;
            case "Talking Sheep":
                CurrentPlayerType = PlayerAniController.PlayerType.Sheep;
                break;
            case "Talking Snake":
                CurrentPlayerType = PlayerAniController.PlayerType.Snake;
                break;
            case "Talking Tiger":
                CurrentPlayerType = PlayerAniController.PlayerType.Tiger;
                break;
            case "Talking Dinosaur":
                CurrentPlayerType = PlayerAniController.PlayerType.Dinosaur;
                break;
            case "Talking Bird":
                CurrentPlayerType = PlayerAniController.PlayerType.Bird;
                break;
            case "Talking Parrot":
                CurrentPlayerType = PlayerAniController.PlayerType.Parrot;
                break;
            case "Talking Dog":
                CurrentPlayerType = PlayerAniController.PlayerType.Dog;
                break;
            case "Talking Husky Dog":
                CurrentPlayerType = PlayerAniController.PlayerType.HuskyDog;
                break;
            case "Talking Puppy And Chick":
                CurrentPlayerType = PlayerAniController.PlayerType.PuppyAndChick;
                break;
            case "Talking Dog Basset":
                CurrentPlayerType = PlayerAniController.PlayerType.Basset;
                break;
            case "Talking Unicorn":
                CurrentPlayerType = PlayerAniController.PlayerType.Unicorn;
                break;
            default:
                CurrentPlayerType = PlayerAniController.PlayerType.Puppy;
                break;
        }
        return CurrentPlayerType;
    }

    public static string Locale = "en";

    /// <summary>
    /// Reports whether UICamera.Raycast at the current mouse position returns true. On a hit, the
    /// object is taken from UICamera.lastHit, and only whether it is null decides the result.
    /// </summary>
    public static bool IsMouseOverUI
    {
        get
        {
            Vector3 pos = Input.mousePosition;
            GameObject ui = UICamera.Raycast(pos) ? UICamera.lastHit.collider.gameObject : null;
            if (ui != null)
            {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// For 0.5 s after MoreCloseTime is set to Time.time, this reads true whatever the input is.
    /// After that, only the first touch is tested against the EventSystem. With no touches the
    /// result is false, so a mouse pointer never counts here.
    /// </summary>
    public static bool IsMouseOverUGUI
    {
        get
        {
            if(Time.time - MoreCloseTime <= 0.5f)
            {
                return true;
            }
            if (Input.touchCount >0)
            {
                if (UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(Input.GetTouch(0).fingerId))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }

    public static int CurrentRoomNumber = 0;
    public static PlayerStateManager.Room BeforeRoom = PlayerStateManager.Room.LivingRoom;

    public static string previousSceneName = "SceneLivingRoom";
    public static bool IsFirstLoad = true;
    public static bool IsFirstGameAds = true;
    public static bool IsFirstMore = true;
    /// <summary>
    /// Compared with Time.time in IsMouseOverUGUI. It starts at 0, so that check also returns true
    /// during the first half second after startup.
    /// </summary>
    public static float MoreCloseTime;

    /// <summary>
    /// Persisted as 1 or 0, and only 1 reads as true.
    /// </summary>
    public static bool IsInChristmas {
        get {
            if (PlayerPrefs.GetInt ("IsInChristmas", 0) == 1) {
                return true;
            }
            return false;
        }
        set {
            if (value) {
                PlayerPrefs.SetInt("IsInChristmas",1);
                return;
            }
            PlayerPrefs.SetInt("IsInChristmas",0);
        }
    }

    static int MaxIndex = 15;

    /// <summary>
    /// Only the getter wraps the value: a stored index above MaxIndex (15) reads as 1, while the
    /// setter stores any value unchanged. Storing 16 therefore reads back as 1, and values of 0 or
    /// below are returned as they are.
    /// </summary>
    public static int FireWorkIndex {
        get {
            int index = PlayerPrefs.GetInt ("FireWorkIndex",1);
            if (index > MaxIndex) {
                index = 1;
            }
            return index;
        }
        set {
            PlayerPrefs.SetInt ("FireWorkIndex", value);
        }
    }

    public static bool IsPlayFire {
        get {
            if (PlayerPrefs.GetInt ("IsPlayFire", 0) == 1) {
                return true;
            }
            return false;
        }
        set {
            if (!value) {
                PlayerPrefs.SetInt ("IsPlayFire",0);
                return;
            }
            PlayerPrefs.SetInt ("IsPlayFire",1);
        }
    }

    static Dictionary<string, int> dic;
}
