/*
 * Holds the story dialogue as static string arrays: seven English sequences, vEventMessage01 to
 * 07, each paired with a Japanese array of the same number and a _JP suffix. Each element is one
 * message page, with \n marking line breaks inside it. The 01 pair is the opening guide to the
 * tournament classes and the Garage menus, with 15 English pages and 14 Japanese pages. Pairs 02
 * to 07 follow each class win in order from Rookie to Master, naming the prize weapons and the
 * class that opens next. The class has no methods, so paging and language choice happen in
 * whatever code reads these fields.
 */
using UnityEngine;

[System.Serializable]
public class kyEventMessage : MonoBehaviour
{
    //------------------------------------------
    // イベントテキスト
    //------------------------------------------
    public static string[]    vEventMessage01 = new string[]    {
                                "Hey!\nI'm Veronica and I'll be guiding\nyou through the Master Tournament." ,
                                "I'll start with a quick run down \nof the Master Tournament and the Garage." ,
                                "The Master Tournament consists\nof 6 classes: Rookie, Novice, Elite, \nAce, Grand and Master classes." ,
                                "Of course you'll start off from the lowest\nclass, the Rookie class." ,
                                "Just win in your current class tournament\nto go up to the next level." ,
                                "What you want to be in,\nis the Master class. " ,
                                "Next up,\nlet me explain what you can do\nin the Garage." ,
                                "In the Garage you can choose\nwhat you want to do." ,
                                "Select from Tournament, OTM Customize, and\nOTM Test." ,
                                "Simply select Tournament,\nif you want to enter a tournament." ,
                                "The classes you've already beaten\nwill also be available too." ,
                                "If you choose OTM Customize, you'll\nbe able to mod your Arm Weapons to suit \nhow you want to battle." ,
                                "Just so you know, you'll win\nnew Arm Weapons as you win\nnew tournaments." ,
                                "Customize your machine, then\ntake it for a test drive in OTM Test." ,
                                "Well that's it!\nGood luck!" 
                                };

    /// <summary>
    /// Follows the Rookie win: two new Arm Weapons, a pointer to OTM Customize, and entry to the
    /// Novice class; five pages.
    /// </summary>
    public static string[]    vEventMessage02 = new string[]    {
                                "All right! Good one!\nCongratulations!" ,
                                "Looks like they awarded you a couple of\nnew Arm Weapons!" ,
                                "Go to the Garage and select OTM Customize\nto try on your new Arm Weapons." ,
                                "You've earned your ticket to enter\nthe Novice Class tournament. \nGo check it out in the Tournament menu." ,
                                "Remember, I'm rooting for you!\nSo do your best now.\nGood luck!" 
                                };

    /// <summary>
    /// Follows the Novice win: two weapons and entry to the Elite class; three pages.
    /// </summary>
    public static string[]    vEventMessage03 = new string[]    {
                                "Congratulations!!\nAll my friends...\nThey're all talkin' about you." ,
                                "By the way, you got two new Arm Weapons!" ,
                                "You're able to enter\nthe Elite Class tournament,\nso good luck!" 
                                };

    /// <summary>
    /// Follows the Elite win: two weapons and entry to the Ace class; five pages.
    /// </summary>
    public static string[]    vEventMessage04 = new string[]    {
                                "Yeaaaaaah!!\nFinally, you made it to the Ace Class! \nGreat job!!" ,
                                "But I know you can do better!\nI'll be rootin' for you, all the way!" ,
                                "Here are two new Arm Weapons!" ,
                                "And of course you're now ready to take\non the Ace Class tournament." ,
                                "I'll see you around!" 
                                };

    /// <summary>
    /// Follows the Ace win: four weapons instead of two, and entry to the Grand class, which leads
    /// to Master; five pages.
    /// </summary>
    public static string[]    vEventMessage05 = new string[]    {
                                "I can't believe it! \nCongratulations!\nYou won the Ace Class tournament." ,
                                "You've gained four new Arm Weapons!\nYou just gotta go to the garage and\ntest out your OTM's new gear!" ,
                                "You've also won a ticket to enter\nthe Grand Class tournament!" ,
                                "To enter the Master tournament,\nall you have to do is win the Grand Class \ntournament." ,
                                "Just one more to go!" 
                                };

    /// <summary>
    /// Follows the Grand win: two weapons and entry to the Master class; four pages.
    /// </summary>
    public static string[]    vEventMessage06 = new string[]    {
                                "Yeah!!\nYou rock!\nYou are simply amazing!" ,
                                "Here ya go!\nTwo new Arm Weapons!" ,
                                "You have earned a ticket to enter\nthe greatest class of them all. \nThe Master Class!" ,
                                "Aim to become number one!\nI know you can do it!" 
                                };

    /// <summary>
    /// Follows the Master win and closes the class sequence; three pages.
    /// </summary>
    public static string[]    vEventMessage07 = new string[]    {
                                "You never cease to amaze me!\nCongratulations!\nYou're the new champion!" ,
                                "But just when you think you're good,\nsomeone better usually appears." ,
                                "So keep playin' and try playin'!\nAnd good luck!" 
                                };

    //------------------------------------------
    // イベントテキスト（JP）
    //------------------------------------------
    public static string[]    vEventMessage01_JP = new string[]    {
                                "マスタートーナメント参加を\nサポートさせていただく「ベロニカ」 です。" ,
                                "まずは、簡単にマスタートーナメントと\nガレージの説明をさせていただきます。" ,
                                "マスタートーナメントはルーキー、ホープ、\nエリート、エース、グランド、マスター\nのクラスに別けられています。" ,
                                "始めはルーキークラスに参加が可能です。" ,
                                "クラスを上げるには、各クラスのトーナメントに\n出場し優勝する必要があります。" ,
                                "目指すはマスタークラス！\n私も応援しています。" ,
                                "次に、ガレージの説明をさせていただきます。" ,
                                "トーナメント選択、OTMカスタマイズ、\nOTMテストができます。" ,
                                "トーナメント選択では、各クラスの\nトーナメントに挑戦する事ができます。" ,
                                "また、既に優勝したクラスにも\n再挑戦する事が可能です。" ,
                                "OTMカスタマイズでは、\nアームウエポン装備の変更ができます。" ,
                                "アームウエポンはトーナメントに優勝すると、\n賞品として入手する事ができます。" ,
                                "OTMテストでは、OTMカスタマイズで\nセッティングしたOTMの試乗テストができます。" ,
                                "説明は以上です。\n頑張ってくださいね。" ,
                                };

    /// <summary>
    /// Japanese counterpart of vEventMessage02, with five pages in the same order. The trailing
    /// comma after the last element adds no empty entry, because C# array initializers allow it.
    /// </summary>
    public static string[]    vEventMessage02_JP = new string[]    {
                                "お疲れ様でした。\n優勝おめでとうございます。" ,
                                "優勝した賞品として\n新たなアームウエポンが２つ支給されました。" ,
                                "ガレージのOTMカスタマイズで\nアームウエポン装備の変更ができます。\n後で試してみてください。" ,
                                "また、ホープクラスの\n参加許可が出ましたのでトーナメントから\n選択してください。" ,
                                "応援していますので次も頑張ってくださいね。" ,
                                };

    /// <summary>
    /// Japanese counterpart of vEventMessage03, with three pages in the same order.
    /// </summary>
    public static string[]    vEventMessage03_JP = new string[]    {
                                "おめでとうございます！\nちまたでは、あなたのうわさでもちきりですよ。" ,
                                "優勝した賞品として\n新たなアームウエポンが２つ支給されました。" ,
                                "また、エリートクラスの参加許可が\n出ましたので次も頑張ってくださいね。" ,
                                };

    /// <summary>
    /// Japanese counterpart of vEventMessage04, with five pages in the same order.
    /// </summary>
    public static string[]    vEventMessage04_JP = new string[]    {
                                "ついに...ついに...エースクラス入りですね。\nおめでとうございます！！" ,
                                "これからも、お力になれますよう、\n誠心誠意サポートさせていただきますね。" ,
                                "優勝した賞品として\n新たなアームウエポンが２つ支給されました。" ,
                                "また、エースクラスの参加許可が\n出ましたので次も頑張ってください！" ,
                                "それでは、失礼いたします。" ,
                                };

    /// <summary>
    /// Japanese counterpart of vEventMessage05, with five pages; it also names four prize weapons.
    /// </summary>
    public static string[]    vEventMessage05_JP = new string[]    {
                                "エースクラス優勝おめでとうございます。" ,
                                "優勝した賞品として\n新たなアームウエポンが４つ支給されました。" ,
                                "また、グランドクラスの\n参加が可能になりました。" ,
                                "次のグランドクラスに優勝すれば、\nマスタークラスに挑戦する事ができます。" ,
                                "頑張りましょう！" ,
                                };

    /// <summary>
    /// Japanese counterpart of vEventMessage06, with four pages in the same order.
    /// </summary>
    public static string[]    vEventMessage06_JP = new string[]    {
                                "やりましたね！\nすごいです。すごいですよ！！" ,
                                "優勝した賞品として\n新たなアームウエポンが２つ支給されました。" ,
                                "そしてついに、マスタークラスへの\n参加が可能になりました。" ,
                                "新チャンピオン目指し全力で\n頑張ってください！" ,
                                };

    /// <summary>
    /// Japanese counterpart of vEventMessage07, with three pages in the same order.
    /// </summary>
    public static string[]    vEventMessage07_JP = new string[]    {
                                "マスタークラス優勝おめでとうございます！！\nあなたが新チャンピオンです！" ,
                                "しかし、これからが本当の戦いの始まりです。\n広い世界、上には上がいます。" ,
                                "更なる高みを目指して頑張ってください！" ,
                                };
}
