/*
 * Drives race audio through four AudioSource channels on one scene object, and scripts a spoken
 * race commentary as a numbered step machine. Prepare_AudioChannel creates the channels, and
 * Prepare_PubSound and Prepare_Speaker load clips from Resources; Prepare_Speaker also draws a
 * random variant and a matching prefix code for each commentary line once. SpeakerControl is then
 * polled repeatedly and moves gSpeakNo from the gate to the finish. Each step plays a phrase clip,
 * alone or joined with a horse-number clip, through SpeakerSound, which keeps its progress in
 * gisSpeaking and gisSpeakingNo and reports true only when the whole line has stopped on channel
 * 3. SortHorArr and RandNearHorseNo refresh the running order and the next phrase variants when a
 * step is armed, and all of this state is static and shared.
 */
using UnityEngine;
using System;

[Serializable]
public class SoundF : MonoBehaviour
{
 /// <summary>
 /// Guards step 2 so the gate-open sound is started only once, however many times SpeakerControl
 /// runs while the gate stays open; no method in this class sets it back to false.
 /// </summary>
 [NonSerialized]
 public static bool gGateOpenSound=false;
 /// <summary>
 /// When 1, SoundPlay refuses channel 3, so commentary clips do not start; SpeakerSound then finds
 /// the channel idle and the steps move on without sound.
 /// </summary>
 [NonSerialized]
 public static int gStopSpeaker=0;
 
 /// <summary>
 /// True while the first block of SpeakerControl is playing step gSpeakNo; false while the second
 /// block waits for the trigger of the next step.
 /// </summary>
 [NonSerialized]
 public static bool gSpeaking=false;
 /// <summary>
 /// Current commentary step. The main steps are 1 to 24, then 27, 30 and 31. Three- and four-digit
 /// values such as 301 or 2401 are branches chosen by a deciding step. Step 31 has no case in
 /// either block, so the commentary stops there.
 /// </summary>
 [NonSerialized]
 public static int gSpeakNo=0;
 /// <summary>
 /// SpeakerSound's progress flags for the two clips of one line. Which flag marks which clip
 /// depends on the prefix code. Both must be false before a new line begins, and Prepare_Speaker
 /// and every completed line restore that.
 /// </summary>
 [NonSerialized]
 public static bool gisSpeaking=false;
 [NonSerialized]
 public static bool  gisSpeakingNo=false;
 /// <summary>
 /// Prefix codes passed to SpeakerSound as lNoStr. An F code plays a number clip from SPKFrontNo_n
 /// before the phrase, and a B code plays the phrase before a number clip from SPKBackNo_n. A1 and
 /// C1 put the two-horse clip before or after the phrase, and an empty code plays the phrase alone.
 /// Each code is drawn together with the clip variant it goes with.
 /// </summary>
 [NonSerialized]
 public static string gStartSlowHorseFB;
 [NonSerialized]
 public static string gFirst200FB;
 [NonSerialized]
 public static string gSeeFrontLeadFB;
 /// <summary>
 /// Variant index for SPKNearHorse. RandNearHorseNo redraws it to a nonzero value that differs from
 /// the previous one; it is 0 before the first draw.
 /// </summary>
 [NonSerialized]
 public static int gSpeakNearRndNo=0;
 [NonSerialized]
 public static string gSpeakNearFB;
 [NonSerialized]
 public static int gSpeakNearInSideRndNo=0;
 [NonSerialized]
 public static string gSpeakNearInSideFB;
 [NonSerialized]
 public static int gSpeakNearOutSideRndNo=0;
 [NonSerialized]
 public static string gSpeakNearOutSideFB;
 /// <summary>
 /// Variant indices and codes for the 1Body, 2Body and 3Body gap phrases and for the back-of-field
 /// phrase. RandNearHorseNo redraws the indices and always sets these codes to B1, so the horse
 /// number follows the phrase.
 /// </summary>
 [NonSerialized]
 public static int gSpeak1BodyRndNo=0;
 [NonSerialized]
 public static string gSpeak1BodyFB;
 [NonSerialized]
 public static int gSpeak2BodyRndNo=0;
 [NonSerialized]
 public static string gSpeak2BodyFB;
 [NonSerialized]
 public static int gSpeak3BodyRndNo=0;
 [NonSerialized]
 public static string gSpeak3BodyFB;
 [NonSerialized]
 public static int gBackHorseRndNo=0;
 [NonSerialized]
 public static string gBackHorseFB;
 /// <summary>
 /// Codes for the finish calls, drawn in Prepare_Speaker together with their clip variants. An
 /// empty gFinishWinPhotoFB or gFinishSecondPhotoFB makes SpeakerSound play the photo clip with no
 /// horse number.
 /// </summary>
 [NonSerialized]
 public static string gFinishWinFB;
 [NonSerialized]
 public static string gFinishWinPhotoFB;
 [NonSerialized]
 public static string gFinishSecondFB;
 [NonSerialized]
 public static string gFinishSecondPhotoFB;
 [NonSerialized]
 public static string gFinishThirdFB;
 /// <summary>
 /// Codes for the five placings called at steps 12 to 16. Only g400SecondFB is drawn separately
 /// from its clip variant.
 /// </summary>
 [NonSerialized]
 public static string g400FirstFB;
 [NonSerialized]
 public static string g400SecondFB;
 [NonSerialized]
 public static string g400ThirdFB;
 [NonSerialized]
 public static string g400FourthFB;
 [NonSerialized]
 public static string g400FifthFB;
 /// <summary>
 /// Set to 1 when SPK50Run2 is drawn as variant 7, 8 or 10, and to 2 otherwise. Step 22 uses it to
 /// decide whether the leading or the trailing horse of the pair is named after that clip.
 /// </summary>
 [NonSerialized]
 public static int g50RunFlag=0;
 /// <summary>
 /// Per-slot data for the three 200 calls at steps 18 to 20, indexed 1 to 3 with slot 0 unused.
 /// g200SideFB holds each slot's prefix code and g200SpeakNo its horse number. g200SpeakPos holds
 /// which clip the slot uses (1 inside, 2 center, 3 outside) and is set by the step 18 trigger from
 /// the horses' gRacRunVer values.
 /// </summary>
 [NonSerialized]
 public static string[] g200SideFB=new string[4];
 [NonSerialized]
 public static int[] g200SpeakNo=new int[4];
 [NonSerialized]
 public static int[] g200SpeakPos=new int[4];
 /// <summary>
 /// Running order rebuilt by SortHorArr, 1-based. lSortHorNo[i] is the horse that FindHorsePos
 /// returns for position i, and lSortHorDistance[i] is its gRacRunHor value cast to int. The steps
 /// treat index 1 as the front and subtract later entries from earlier ones to get gaps. Sizes come
 /// from RunV.gNoofRacingHorse when the class is initialised.
 /// </summary>
 [NonSerialized]
 public static int[] lSortHorNo=new int[RunV.gNoofRacingHorse+1];
 [NonSerialized]
 public static int[] lSortHorDistance=new int[RunV.gNoofRacingHorse+1];
 //二.音源及音軌
 [NonSerialized]
 public static UnityEngine.GameObject AudioChannel;
 [NonSerialized]
 public static AudioSource[] AudSource=new AudioSource[4]; //編號=音軌編號,未宣告變數無法直接決定數值
 //(1)一次性音效,播放時可指定是否需要等待前次音效播完才能啟動，若不需等待則會中斷前次音效播放。

 //(3)固定音效：
 [NonSerialized]
 public static bool gSoundOpen=false; //背景音樂
 /// <summary>
 /// When 1, SoundPlay refuses every channel except 3.
 /// </summary>
 [NonSerialized]
 public static int gStopSound=0;
 [NonSerialized]
 public static AudioClip AudHorseRun; //馬匹出閘
 [NonSerialized]
 public static AudioClip AudRacingStart; //開始?
 [NonSerialized]
 public static AudioClip AudStandOpen; //起跑閘門
 [NonSerialized]
 public static AudioClip AudRunningBG1; //場地聲
 [NonSerialized]
 public static AudioClip AudRunningBG2; //場地聲
 [NonSerialized]
 public static AudioClip AudRunningBG3; //場地聲
 [NonSerialized]
 public static AudioClip AudPeople1; //背景人聲1
 [NonSerialized]
 public static AudioClip AudPeople4; //背景人聲4
 [NonSerialized]
 public static AudioClip AudBETSelect; //選馬
 [NonSerialized]
 public static AudioClip AudBETCoin; //落注
 [NonSerialized]
 public static AudioClip AudBETCancel; //取消注碼 
 [NonSerialized]
 public static AudioClip AudUpPer; //賠率明細 
 
 /// <summary>
 /// Commentary clips. Prepare_Speaker fills them only when gLang is 2 and gSoundOpen is true.
 /// </summary>
 [NonSerialized]
 public static AudioClip SPKWaitOpenGate;
 [NonSerialized]
 public static AudioClip SPKOpenGate;
 [NonSerialized]
 public static AudioClip SPKFirst200;
 [NonSerialized]
 public static AudioClip SPKFirst200Avg;
 [NonSerialized]
 public static AudioClip SPKStartSlowHorse;
 [NonSerialized]
 public static AudioClip SPKSeeFront;
 [NonSerialized]
 public static AudioClip SPKSeeFrontLead;
 /// <summary>
 /// Variant tables are 1-based. Index 0 is never loaded, and the indices drawn by RandNearHorseNo
 /// select among the loaded entries.
 /// </summary>
 [NonSerialized]
 public static AudioClip[] SPKNearHorse=new AudioClip[4];
 [NonSerialized]
 public static AudioClip[] SPKNearInSideHorse=new AudioClip[2];
 [NonSerialized]
 public static AudioClip[] SPKNearOutSideHorse=new AudioClip[2];
 [NonSerialized]
 public static AudioClip[] SPK1BodyHorse=new AudioClip[5];
 [NonSerialized]
 public static AudioClip[] SPK2BodyHorse=new AudioClip[5];
 [NonSerialized]
 public static AudioClip[] SPK3BodyHorse=new AudioClip[4];
 [NonSerialized]
 public static AudioClip[] SPKBackHorse=new AudioClip[4];
 [NonSerialized]
 public static AudioClip[] SPKTooSlowHorse=new AudioClip[3];
 [NonSerialized]
 public static AudioClip SPKLast400;
 [NonSerialized]
 public static AudioClip SPK400First;
 [NonSerialized]
 public static AudioClip SPK400Second;
 [NonSerialized]
 public static AudioClip SPK400Third;
 [NonSerialized]
 public static AudioClip SPK400Fourth;
 [NonSerialized]
 public static AudioClip SPK400Fifth;
 /// <summary>
 /// Only indices 3 to 10 are loaded, matching the lNo buckets of step 10. One of two recorded sets
 /// is chosen on each Prepare_Speaker call.
 /// </summary>
 [NonSerialized]
 public static AudioClip[] SPKHorseDistance=new AudioClip[11];
 [NonSerialized]
 public static AudioClip SPKLast200;
 [NonSerialized]
 public static AudioClip SPK200OutSide;
 [NonSerialized]
 public static AudioClip SPK200Center;
 [NonSerialized]
 public static AudioClip SPK200InSide;
 [NonSerialized]
 public static AudioClip SPKLast50;
 [NonSerialized]
 public static AudioClip SPK50Run1;
 [NonSerialized]
 public static AudioClip SPK50Run2;
 [NonSerialized]
 public static AudioClip SPKFinish;
 [NonSerialized]
 public static AudioClip SPKFinishWin;
 [NonSerialized]
 public static AudioClip SPKFinishWinPhoto;
 [NonSerialized]
 public static AudioClip SPKFinishSecond;
 [NonSerialized]
 public static AudioClip SPKFinishSecondPhoto;
 [NonSerialized]
 public static AudioClip SPKFinishThird;
 /// <summary>
 /// Number clips indexed by horse number 1 to 6. The table is picked by the digit in the prefix
 /// code: 1 to 7 for front tables, 1 to 3 for back tables. So F4 with horse 3 reads
 /// SPKFrontNo_4[3].
 /// </summary>
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_1=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_2=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_3=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_4=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_5=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_6=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKFrontNo_7=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKBackNo_1=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKBackNo_2=new AudioClip[7];
 [NonSerialized]
 public static AudioClip[] SPKBackNo_3=new AudioClip[7];
 /// <summary>
 /// Two-horse clips, loaded only for cells [i,j] with i lower than j in 1 to 6. SpeakerSound sorts
 /// the two horse numbers so that A1 and C1 lines read a loaded cell.
 /// </summary>
 [NonSerialized]
 public static AudioClip[,] SPKFront2No1=new AudioClip[7, 7];

/// <summary>
/// Looks up the object named AudioChannel and adds one AudioSource per AudSource slot, four in all.
/// It must run before any SoundPlay, since every playback indexes AudSource. Calling it again adds
/// four more components and replaces the stored references.
/// </summary>
public static void Prepare_AudioChannel()
{
 int i=0;
 AudioChannel=GameObject.Find("AudioChannel");
 for(i=0;i<=AudSource.Length-1;i++)
 {
  AudSource[i]=(AudioSource)AudioChannel.AddComponent(typeof(AudioSource));
 }
}

/// <summary>
/// Loads the betting interface clips from Resources by name, whatever the commentary settings are.
/// </summary>
public static void Prepare_PubSound()
{
 AudBETSelect=(AudioClip)Resources.Load("BETSelect",typeof(AudioClip));  
 AudBETCoin=(AudioClip)Resources.Load("BETCoin",typeof(AudioClip));  
 AudBETCancel=(AudioClip)Resources.Load("BETCancel",typeof(AudioClip));  
 AudUpPer=(AudioClip)Resources.Load("tran_coin",typeof(AudioClip));  
 
}


/// <summary>
/// Loads the race effects unconditionally. Then, when gLang is 2 and sound is on, it draws one
/// random variant of each commentary clip and the prefix code that goes with it. Each draw scales
/// Random.value by the variant count, floors it and adds one: 0.6 with four variants gives
/// floor(2.4)+1 = 3. It also fixes which three horses the 200 calls name, so BetF.gFirstHorseNo,
/// BetF.gSecondHorseNo and RunV.gRacRunAIWinner must already hold this race's values.
/// </summary>
public static void Prepare_Speaker()
{
 //公用音效
 int lnum=0;
 // Scratch values for the 200 clip draws: lNo1 is the center variant, lNo2 the string of candidate
 // digits for the inside variant, and lgNo the inside pick.
 int lNo1=0;string lNo2="";int lgNo=0;
 AudHorseRun=(AudioClip)Resources.Load("Horse1",typeof(AudioClip));  
 AudRacingStart=(AudioClip)Resources.Load("RacingStart",typeof(AudioClip));  
 AudStandOpen=(AudioClip)Resources.Load("StandOpen",typeof(AudioClip));  
 AudRunningBG1=(AudioClip)Resources.Load("RunningBG1",typeof(AudioClip));  
 AudRunningBG2=(AudioClip)Resources.Load("RunningBG2",typeof(AudioClip));  
 AudRunningBG3=(AudioClip)Resources.Load("RunningBG3",typeof(AudioClip));  
 AudPeople1=(AudioClip)Resources.Load("People1",typeof(AudioClip));  
 AudPeople4=(AudioClip)Resources.Load("People4",typeof(AudioClip));  
 

 if (RunV.gLang==2 && gSoundOpen == true)
 {
 // lnum is reused for every draw, so each switch below must read it straight after its own draw.
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1) ; //1.4.numTable
 SPKWaitOpenGate=(AudioClip)Resources.Load("WaitOpenGate"+lnum,typeof(AudioClip));
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1) ; //1.3.AllReady
 SPKOpenGate=(AudioClip)Resources.Load("OpenGate"+lnum,typeof(AudioClip));  
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1) ; //1.3.First200
 SPKFirst200=(AudioClip)Resources.Load("First200_"+lnum,typeof(AudioClip));  
 // First200 variants 1 and 2 put the leader's number after the phrase, and variant 3 puts it
 // before.
 switch(lnum)
 {
  case 1: gFirst200FB="B1";break;
  case 2: gFirst200FB="B1";break;
  case 3: gFirst200FB="F1";break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*2)+1) ; //1.2.First200Avg
 SPKFirst200Avg=(AudioClip)Resources.Load("First200Avg_"+lnum,typeof(AudioClip));  
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1) ; //1.3.StartSlowHorse
 SPKStartSlowHorse=(AudioClip)Resources.Load("StartSlowHorse_"+lnum,typeof(AudioClip));  
 switch(lnum)
 {
  case 1: gStartSlowHorseFB="B1";break;
  case 2: gStartSlowHorseFB="B1";break;
  case 3: gStartSlowHorseFB="F1";break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*2)+1) ; //1.2.SeeFront
 SPKSeeFront=(AudioClip)Resources.Load("SeeFront_"+lnum,typeof(AudioClip));  
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*2)+1) ; //1.2.SeeFrontLead
 SPKSeeFrontLead=(AudioClip)Resources.Load("SeeFrontLead_"+lnum,typeof(AudioClip));  
 gSeeFrontLeadFB="F1";
 // Fixed phrase sets are loaded in full here; only the index used at speaking time is randomised,
 // by RandNearHorseNo.
 SPKNearHorse[1]=(AudioClip)Resources.Load("NearHorse_1",typeof(AudioClip));   
 SPKNearHorse[2]=(AudioClip)Resources.Load("NearHorse_2",typeof(AudioClip));   
 SPKNearHorse[3]=(AudioClip)Resources.Load("NearHorse_3",typeof(AudioClip));   
 SPKNearInSideHorse[1]=(AudioClip)Resources.Load("NearInSideHorse_1",typeof(AudioClip)); 
 SPKNearOutSideHorse[1]=(AudioClip)Resources.Load("NearOutSideHorse_1",typeof(AudioClip)); 
 SPK1BodyHorse[1]=(AudioClip)Resources.Load("1BodyHorse_1",typeof(AudioClip));   
 SPK1BodyHorse[2]=(AudioClip)Resources.Load("1BodyHorse_2",typeof(AudioClip));   
 SPK1BodyHorse[3]=(AudioClip)Resources.Load("1BodyHorse_3",typeof(AudioClip));   
 SPK1BodyHorse[4]=(AudioClip)Resources.Load("1BodyHorse_4",typeof(AudioClip));   
 SPK2BodyHorse[1]=(AudioClip)Resources.Load("2BodyHorse_1",typeof(AudioClip));   
 SPK2BodyHorse[2]=(AudioClip)Resources.Load("2BodyHorse_2",typeof(AudioClip));   
 SPK2BodyHorse[3]=(AudioClip)Resources.Load("2BodyHorse_3",typeof(AudioClip));   
 SPK2BodyHorse[4]=(AudioClip)Resources.Load("2BodyHorse_4",typeof(AudioClip));   
 SPK3BodyHorse[1]=(AudioClip)Resources.Load("3BodyHorse_1",typeof(AudioClip));   
 SPK3BodyHorse[2]=(AudioClip)Resources.Load("3BodyHorse_2",typeof(AudioClip));   
 SPK3BodyHorse[3]=(AudioClip)Resources.Load("3BodyHorse_3",typeof(AudioClip));   
 SPKBackHorse[1]=(AudioClip)Resources.Load("BackHorse_1",typeof(AudioClip));   
 SPKBackHorse[2]=(AudioClip)Resources.Load("BackHorse_2",typeof(AudioClip));   
 SPKBackHorse[3]=(AudioClip)Resources.Load("BackHorse_3",typeof(AudioClip));   
 SPKTooSlowHorse[1]=(AudioClip)Resources.Load("TooSlowHorse_1",typeof(AudioClip));   
 SPKTooSlowHorse[2]=(AudioClip)Resources.Load("TooSlowHorse_2",typeof(AudioClip));   
 
 // Both distance sets fill the same indices 3 to 10, so step 10 does not need to know which set
 // was chosen.
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*2)+1) ; //1.2.HorseDistance
 if (lnum == 1)
 {
  SPKHorseDistance[3]=(AudioClip)Resources.Load("HorseDistance_1_3",typeof(AudioClip));   
  SPKHorseDistance[4]=(AudioClip)Resources.Load("HorseDistance_1_4",typeof(AudioClip));   
  SPKHorseDistance[5]=(AudioClip)Resources.Load("HorseDistance_1_5",typeof(AudioClip));   
  SPKHorseDistance[6]=(AudioClip)Resources.Load("HorseDistance_1_6",typeof(AudioClip));   
  SPKHorseDistance[7]=(AudioClip)Resources.Load("HorseDistance_1_7",typeof(AudioClip));   
  SPKHorseDistance[8]=(AudioClip)Resources.Load("HorseDistance_1_8",typeof(AudioClip));   
  SPKHorseDistance[9]=(AudioClip)Resources.Load("HorseDistance_1_9",typeof(AudioClip));   
  SPKHorseDistance[10]=(AudioClip)Resources.Load("HorseDistance_1_10",typeof(AudioClip));   
 }
 else
 {
  SPKHorseDistance[3]=(AudioClip)Resources.Load("HorseDistance_2_3",typeof(AudioClip));   
  SPKHorseDistance[4]=(AudioClip)Resources.Load("HorseDistance_2_4",typeof(AudioClip));   
  SPKHorseDistance[5]=(AudioClip)Resources.Load("HorseDistance_2_5",typeof(AudioClip));   
  SPKHorseDistance[6]=(AudioClip)Resources.Load("HorseDistance_2_6",typeof(AudioClip));   
  SPKHorseDistance[7]=(AudioClip)Resources.Load("HorseDistance_2_7",typeof(AudioClip));   
  SPKHorseDistance[8]=(AudioClip)Resources.Load("HorseDistance_2_8",typeof(AudioClip));   
  SPKHorseDistance[9]=(AudioClip)Resources.Load("HorseDistance_2_9",typeof(AudioClip));   
  SPKHorseDistance[10]=(AudioClip)Resources.Load("HorseDistance_2_10",typeof(AudioClip));   
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1) ; //1.4.Last400
 SPKLast400=(AudioClip)Resources.Load("Last400_"+lnum,typeof(AudioClip));   
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*5)+1) ; //1.5.400First
 SPK400First=(AudioClip)Resources.Load("400First_"+lnum,typeof(AudioClip));   
 switch(lnum)
 {
  case 1: g400FirstFB="F7";break;
  case 2: g400FirstFB="F7";break;
  case 3: g400FirstFB="B3";break;
  case 4: g400FirstFB="F7";break;
  case 5: g400FirstFB="F7";break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1) ; //1.4.400Second
 SPK400Second=(AudioClip)Resources.Load("400Second_"+lnum,typeof(AudioClip));   
 // The float from Mathf.Floor turns into a whole number when concatenated, giving F2 or F3 as the
 // number table.
 g400SecondFB="F"+(Mathf.Floor(UnityEngine.Random.value*2)+2);
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*5)+1); //1.5.400Third
 SPK400Third=(AudioClip)Resources.Load("400Third_"+lnum,typeof(AudioClip));   
 g400ThirdFB="F7";
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1); //1.4.400Fourth
 SPK400Fourth=(AudioClip)Resources.Load("400Fourth_"+lnum,typeof(AudioClip));
 g400FourthFB="F4";   
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1); //1.4.400Fifth
 SPK400Fifth=(AudioClip)Resources.Load("400Fifth_"+lnum,typeof(AudioClip));   
 g400FifthFB="F7";
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1); //1.3.Last200
 SPKLast200=(AudioClip)Resources.Load("Last200_"+lnum,typeof(AudioClip));   
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1); //1.3.200
 SPK200OutSide=(AudioClip)Resources.Load("200OutSide_"+lnum,typeof(AudioClip));   
 switch (lnum)
 {
  // The center variant is taken from the two digits other than the outside variant: 2 or 3 after
  // outside 1, 1 or 3 after 2, and 1 or 2 after 3. The %2 keeps the position passed to PubF.Mid at
  // 1 or 2.
  case 1: lNo1=(int)Double.Parse(PubF.Mid("23",(int)(Mathf.Floor(UnityEngine.Random.value*2)%2+1),1)); break;
  case 2: lNo1=(int)Double.Parse(PubF.Mid("13",(int)(Mathf.Floor(UnityEngine.Random.value*2)%2+1),1)); break;
  case 3: lNo1=(int)Double.Parse(PubF.Mid("12",(int)(Mathf.Floor(UnityEngine.Random.value*2)%2+1),1)); break;
 }
 SPK200Center=(AudioClip)Resources.Load("200Center_"+lNo1,typeof(AudioClip));
 
 // Inside candidates start as 1 and 4. The digits 2 and 3 are appended only when neither the
 // outside nor the center variant is that digit. Example: outside 1 and center 3 give "142", and a
 // random position from 1 to 3 then picks one digit.
 lNo2="14";if (lnum!=2 && lNo1!=2) lNo2=lNo2+"2";if (lnum!=3 && lNo1!=3) lNo2=lNo2+"3";
 lgNo=(int)Double.Parse(PubF.Mid(lNo2,(int)(Mathf.Floor(UnityEngine.Random.value*PubF.Len(lNo2))%PubF.Len(lNo2)+1),1));
 SPK200InSide=(AudioClip)Resources.Load("200InSide_"+lgNo,typeof(AudioClip));   
 
 // Chooses one of the six orders of the three named horses for slots 1 to 3 of g200SpeakNo.
 float llnum=Mathf.Floor(UnityEngine.Random.value*6)+1; //隨機位置1-123
 if (llnum == 1) {g200SpeakNo[1]=BetF.gFirstHorseNo;g200SpeakNo[2]=BetF.gSecondHorseNo;g200SpeakNo[3]=RunV.gRacRunAIWinner[3];}
 if (llnum == 2) {g200SpeakNo[1]=BetF.gFirstHorseNo;g200SpeakNo[2]=RunV.gRacRunAIWinner[3];g200SpeakNo[3]=BetF.gSecondHorseNo;}
 if (llnum == 3) {g200SpeakNo[1]=BetF.gSecondHorseNo;g200SpeakNo[2]=BetF.gFirstHorseNo;g200SpeakNo[3]=RunV.gRacRunAIWinner[3];}
 if (llnum == 4) {g200SpeakNo[1]=BetF.gSecondHorseNo;g200SpeakNo[2]=RunV.gRacRunAIWinner[3];g200SpeakNo[3]=BetF.gFirstHorseNo;}
 if (llnum == 5) {g200SpeakNo[1]=RunV.gRacRunAIWinner[3]; g200SpeakNo[2]=BetF.gSecondHorseNo;g200SpeakNo[3]=BetF.gFirstHorseNo;}
 if (llnum == 6) {g200SpeakNo[1]=RunV.gRacRunAIWinner[3];g200SpeakNo[2]=BetF.gFirstHorseNo;g200SpeakNo[3]=BetF.gSecondHorseNo;}
 // Slot 1 always uses F7. Slot 2 draws F2 or F3; slot 3 then gets F3 or F4 after F2, or F4 after
 // F3.
 g200SideFB[1]="F7";
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*2)+2);
 g200SideFB[2]="F"+lnum;
 if (lnum==2) 
  g200SideFB[3]="F"+(Mathf.Floor(UnityEngine.Random.value*2)+3); 
 else
  g200SideFB[3]="F4";
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1); //1.3.Last50
 SPKLast50=(AudioClip)Resources.Load("Last50_"+lnum,typeof(AudioClip));   
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1); //1.4.50Run
 SPK50Run1=(AudioClip)Resources.Load("50Run_"+lnum,typeof(AudioClip));   
 // The second 50 clip draws from variants 5 to 12, apart from the 1 to 4 of SPK50Run1. Variants 7,
 // 8 and 10 set g50RunFlag to 1.
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*8)+5); //5.12.50Run
 SPK50Run2=(AudioClip)Resources.Load("50Run_"+lnum,typeof(AudioClip));   
 switch (lnum)
 {
  case 7: g50RunFlag=1;break;
  case 8: g50RunFlag=1;break;
  case 10: g50RunFlag=1;break;
  default: g50RunFlag=2;break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1); //1.3 Finish
 SPKFinish=(AudioClip)Resources.Load("Finish_"+lnum,typeof(AudioClip));   
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1); //1.3 FinishWin
 SPKFinishWin=(AudioClip)Resources.Load("FinishWin_"+lnum,typeof(AudioClip));   
 // Win variants 1 and 3 put the number first, from table 5 or 6. Variant 2 falls to the default
 // and names the horse after the phrase with B2 or B3.
 switch (lnum)
 {
  case 1: gFinishWinFB="F"+(Mathf.Floor(UnityEngine.Random.value*2)+5);break;
  case 3: gFinishWinFB="F"+(Mathf.Floor(UnityEngine.Random.value*2)+5);break;
  default: gFinishWinFB="B"+(Mathf.Floor(UnityEngine.Random.value*2)+2); break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*5)+1); //1.5 FinishWinPhoto
 SPKFinishWinPhoto=(AudioClip)Resources.Load("FinishWinPhoto_"+lnum,typeof(AudioClip));   
 // Variant 3 has an empty code, so its clip plays with no horse number. Variant 5 uses C1, the
 // phrase followed by the pair clip.
 switch (lnum)
 {
  case 1: gFinishWinPhotoFB="A1";break;
  case 2: gFinishWinPhotoFB="A1";break;
  case 3: gFinishWinPhotoFB="";break;
  case 4: gFinishWinPhotoFB="A1";break;
  case 5: gFinishWinPhotoFB="C1";break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1); //1.4 FinishSecond
 SPKFinishSecond=(AudioClip)Resources.Load("FinishSecond_"+lnum,typeof(AudioClip));   
 switch (lnum)
 {
  case 1: gFinishSecondFB="B"+(Mathf.Floor(UnityEngine.Random.value*2)+2);break;
  case 2: gFinishSecondFB="B"+(Mathf.Floor(UnityEngine.Random.value*2)+2);break;
  case 4: gFinishSecondFB="B"+(Mathf.Floor(UnityEngine.Random.value*2)+2);break;
  default: gFinishSecondFB="F7"; break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*7)+1); //1.7 FinishSecondPhoto
 SPKFinishSecondPhoto=(AudioClip)Resources.Load("FinishSecondPhoto_"+lnum,typeof(AudioClip));   
 // Cases 1 and 4 give an empty code, and cases 2, 3, 5, 6 and 7 give A1, the pair clip before the
 // phrase.
 switch (lnum)
 {
  case 1: gFinishSecondPhotoFB="";break;
  case 4: gFinishSecondPhotoFB="";break;
  case 2: gFinishSecondPhotoFB="A1";break;
  case 3: gFinishSecondPhotoFB="A1";break;
  case 5: gFinishSecondPhotoFB="A1";break;
  case 6: gFinishSecondPhotoFB="A1";break;
  case 7: gFinishSecondPhotoFB="A1";break;
  default: gFinishSecondPhotoFB="C1";break;
 }
 lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1); //1.4 FinishThird
 SPKFinishThird=(AudioClip)Resources.Load("FinishThird_"+lnum,typeof(AudioClip));   
 // Variant 2 falls to the default and names the third horse after the phrase with B2 or B3; the
 // other variants use F7.
 switch (lnum)
 {
  case 1: gFinishThirdFB="F7";break;
  case 3: gFinishThirdFB="F7";break;
  case 4: gFinishThirdFB="F7";break;
  default: gFinishThirdFB="B"+(Mathf.Floor(UnityEngine.Random.value*2)+2); break;
 }
 // Number tables are loaded for horse numbers 1 to 6 only.
 SPKFrontNo_1[1]=(AudioClip)Resources.Load("FrontNo_1_1",typeof(AudioClip));   
 SPKFrontNo_1[2]=(AudioClip)Resources.Load("FrontNo_1_2",typeof(AudioClip));   
 SPKFrontNo_1[3]=(AudioClip)Resources.Load("FrontNo_1_3",typeof(AudioClip));   
 SPKFrontNo_1[4]=(AudioClip)Resources.Load("FrontNo_1_4",typeof(AudioClip));   
 SPKFrontNo_1[5]=(AudioClip)Resources.Load("FrontNo_1_5",typeof(AudioClip));   
 SPKFrontNo_1[6]=(AudioClip)Resources.Load("FrontNo_1_6",typeof(AudioClip));   
 SPKFrontNo_2[1]=(AudioClip)Resources.Load("FrontNo_2_1",typeof(AudioClip));   
 SPKFrontNo_2[2]=(AudioClip)Resources.Load("FrontNo_2_2",typeof(AudioClip));   
 SPKFrontNo_2[3]=(AudioClip)Resources.Load("FrontNo_2_3",typeof(AudioClip));   
 SPKFrontNo_2[4]=(AudioClip)Resources.Load("FrontNo_2_4",typeof(AudioClip));   
 SPKFrontNo_2[5]=(AudioClip)Resources.Load("FrontNo_2_5",typeof(AudioClip));   
 SPKFrontNo_2[6]=(AudioClip)Resources.Load("FrontNo_2_6",typeof(AudioClip));   
 SPKFrontNo_3[1]=(AudioClip)Resources.Load("FrontNo_3_1",typeof(AudioClip));   
 SPKFrontNo_3[2]=(AudioClip)Resources.Load("FrontNo_3_2",typeof(AudioClip));   
 SPKFrontNo_3[3]=(AudioClip)Resources.Load("FrontNo_3_3",typeof(AudioClip));   
 SPKFrontNo_3[4]=(AudioClip)Resources.Load("FrontNo_3_4",typeof(AudioClip));   
 SPKFrontNo_3[5]=(AudioClip)Resources.Load("FrontNo_3_5",typeof(AudioClip));   
 SPKFrontNo_3[6]=(AudioClip)Resources.Load("FrontNo_3_6",typeof(AudioClip));   
 SPKFrontNo_4[1]=(AudioClip)Resources.Load("FrontNo_4_1",typeof(AudioClip));   
 SPKFrontNo_4[2]=(AudioClip)Resources.Load("FrontNo_4_2",typeof(AudioClip));   
 SPKFrontNo_4[3]=(AudioClip)Resources.Load("FrontNo_4_3",typeof(AudioClip));   
 SPKFrontNo_4[4]=(AudioClip)Resources.Load("FrontNo_4_4",typeof(AudioClip));   
 SPKFrontNo_4[5]=(AudioClip)Resources.Load("FrontNo_4_5",typeof(AudioClip));   
 SPKFrontNo_4[6]=(AudioClip)Resources.Load("FrontNo_4_6",typeof(AudioClip));   
 SPKFrontNo_5[1]=(AudioClip)Resources.Load("FrontNo_5_1",typeof(AudioClip));   
 SPKFrontNo_5[2]=(AudioClip)Resources.Load("FrontNo_5_2",typeof(AudioClip));   
 SPKFrontNo_5[3]=(AudioClip)Resources.Load("FrontNo_5_3",typeof(AudioClip));   
 SPKFrontNo_5[4]=(AudioClip)Resources.Load("FrontNo_5_4",typeof(AudioClip));   
 SPKFrontNo_5[5]=(AudioClip)Resources.Load("FrontNo_5_5",typeof(AudioClip));   
 SPKFrontNo_5[6]=(AudioClip)Resources.Load("FrontNo_5_6",typeof(AudioClip));   
 SPKFrontNo_6[1]=(AudioClip)Resources.Load("FrontNo_6_1",typeof(AudioClip));   
 SPKFrontNo_6[2]=(AudioClip)Resources.Load("FrontNo_6_2",typeof(AudioClip));   
 SPKFrontNo_6[3]=(AudioClip)Resources.Load("FrontNo_6_3",typeof(AudioClip));   
 SPKFrontNo_6[4]=(AudioClip)Resources.Load("FrontNo_6_4",typeof(AudioClip));   
 SPKFrontNo_6[5]=(AudioClip)Resources.Load("FrontNo_6_5",typeof(AudioClip));   
 SPKFrontNo_6[6]=(AudioClip)Resources.Load("FrontNo_6_6",typeof(AudioClip));   
 SPKFrontNo_7[1]=(AudioClip)Resources.Load("FrontNo_7_1",typeof(AudioClip));   
 SPKFrontNo_7[2]=(AudioClip)Resources.Load("FrontNo_7_2",typeof(AudioClip));   
 SPKFrontNo_7[3]=(AudioClip)Resources.Load("FrontNo_7_3",typeof(AudioClip));   
 SPKFrontNo_7[4]=(AudioClip)Resources.Load("FrontNo_7_4",typeof(AudioClip));   
 SPKFrontNo_7[5]=(AudioClip)Resources.Load("FrontNo_7_5",typeof(AudioClip));   
 SPKFrontNo_7[6]=(AudioClip)Resources.Load("FrontNo_7_6",typeof(AudioClip));   
 SPKBackNo_1[1]=(AudioClip)Resources.Load("BackNo_1_1",typeof(AudioClip));   
 SPKBackNo_1[2]=(AudioClip)Resources.Load("BackNo_1_2",typeof(AudioClip));   
 SPKBackNo_1[3]=(AudioClip)Resources.Load("BackNo_1_3",typeof(AudioClip));   
 SPKBackNo_1[4]=(AudioClip)Resources.Load("BackNo_1_4",typeof(AudioClip));   
 SPKBackNo_1[5]=(AudioClip)Resources.Load("BackNo_1_5",typeof(AudioClip));   
 SPKBackNo_1[6]=(AudioClip)Resources.Load("BackNo_1_6",typeof(AudioClip));   
 SPKBackNo_2[1]=(AudioClip)Resources.Load("BackNo_2_1",typeof(AudioClip));   
 SPKBackNo_2[2]=(AudioClip)Resources.Load("BackNo_2_2",typeof(AudioClip));   
 SPKBackNo_2[3]=(AudioClip)Resources.Load("BackNo_2_3",typeof(AudioClip));   
 SPKBackNo_2[4]=(AudioClip)Resources.Load("BackNo_2_4",typeof(AudioClip));   
 SPKBackNo_2[5]=(AudioClip)Resources.Load("BackNo_2_5",typeof(AudioClip));   
 SPKBackNo_2[6]=(AudioClip)Resources.Load("BackNo_2_6",typeof(AudioClip));   
 SPKBackNo_3[1]=(AudioClip)Resources.Load("BackNo_3_1",typeof(AudioClip));   
 SPKBackNo_3[2]=(AudioClip)Resources.Load("BackNo_3_2",typeof(AudioClip));   
 SPKBackNo_3[3]=(AudioClip)Resources.Load("BackNo_3_3",typeof(AudioClip));   
 SPKBackNo_3[4]=(AudioClip)Resources.Load("BackNo_3_4",typeof(AudioClip));   
 SPKBackNo_3[5]=(AudioClip)Resources.Load("BackNo_3_5",typeof(AudioClip));   
 SPKBackNo_3[6]=(AudioClip)Resources.Load("BackNo_3_6",typeof(AudioClip));   
 // Only pairs whose first number is lower are loaded, 15 in all; SpeakerSound orders the two
 // numbers to match.
 SPKFront2No1[1,2]=(AudioClip)Resources.Load("Front2No_1_1_2",typeof(AudioClip));   
 SPKFront2No1[1,3]=(AudioClip)Resources.Load("Front2No_1_1_3",typeof(AudioClip));   
 SPKFront2No1[1,4]=(AudioClip)Resources.Load("Front2No_1_1_4",typeof(AudioClip));   
 SPKFront2No1[1,5]=(AudioClip)Resources.Load("Front2No_1_1_5",typeof(AudioClip));   
 SPKFront2No1[1,6]=(AudioClip)Resources.Load("Front2No_1_1_6",typeof(AudioClip));   
 SPKFront2No1[2,3]=(AudioClip)Resources.Load("Front2No_1_2_3",typeof(AudioClip));   
 SPKFront2No1[2,4]=(AudioClip)Resources.Load("Front2No_1_2_4",typeof(AudioClip));   
 SPKFront2No1[2,5]=(AudioClip)Resources.Load("Front2No_1_2_5",typeof(AudioClip));   
 SPKFront2No1[2,6]=(AudioClip)Resources.Load("Front2No_1_2_6",typeof(AudioClip));   
 SPKFront2No1[3,4]=(AudioClip)Resources.Load("Front2No_1_3_4",typeof(AudioClip));   
 SPKFront2No1[3,5]=(AudioClip)Resources.Load("Front2No_1_3_5",typeof(AudioClip));   
 SPKFront2No1[3,6]=(AudioClip)Resources.Load("Front2No_1_3_6",typeof(AudioClip));   
 SPKFront2No1[4,5]=(AudioClip)Resources.Load("Front2No_1_4_5",typeof(AudioClip));   
 SPKFront2No1[4,6]=(AudioClip)Resources.Load("Front2No_1_4_6",typeof(AudioClip));   
 SPKFront2No1[5,6]=(AudioClip)Resources.Load("Front2No_1_5_6",typeof(AudioClip));   

 } //公用音效載入
 // Clearing both flags makes the next SpeakerSound call start a fresh line rather than resume a
 // half-played one.
 gisSpeaking=false;
 gisSpeakingNo=false;
}

/// <summary>
/// Polled repeatedly; does nothing unless commentary is enabled and RunV.gRacStatus is at least 7.
/// The first block plays the current step while gSpeaking is true. Once SpeakerSound reports the
/// line finished, it moves gSpeakNo on and clears gSpeaking. The second block then decides,
/// possibly in the same call, when the new step may start, and usually refreshes the order and
/// phrase variants before arming it. Deciding steps 3, 6, 7, 8, 22, 24 and 27 only pick a branch
/// number and play nothing.
/// </summary>
public static void SpeakerControl()
{

 // llNo holds a slot's clip choice at steps 18 to 20, and lNo holds the distance bucket at step
 // 10.
 int llNo=0;int lNo=0;
 if (RunV.gLang==2 && gSoundOpen == true && RunV.gRacStatus >= 7)
 {
  if (gSpeaking == true)
  {
   switch(gSpeakNo) 
   {
    // The second block has no case 1, so step 1 plays only if gSpeaking is already true when
    // gSpeakNo is 1.
    case 1: if (SpeakerSound(SPKWaitOpenGate,"",0,0)==true) 
     {
      gSpeakNo=2;
      gSpeaking=false;
     }
     break;
    case 2: if (SpeakerSound(SPKOpenGate,"",0,0)==true)
     {
      gSpeakNo=3;
      gSpeaking=false;
     }
     break;
    // Gaps are in gRacRunHor units. Example: leader 3000, sixth 2400, second 2650. The spread of
    // 600 is above 500 and the lead of 350 is at least 300, so the step takes 302 and calls out
    // the leader. A field within 500 takes 301, and anything else takes 303, which names the sixth
    // horse.
    case 3:   
   if (lSortHorDistance[1] - lSortHorDistance[6] <= 500)
     {
      gSpeakNo=301;
      gSpeaking=false;
     }
     else if (lSortHorDistance[1] - lSortHorDistance[2] >= 300)
     {
      gSpeakNo=302;
      gSpeaking=false;
     }
     else
     {
      gSpeakNo=303;
      gSpeaking=false;
     }
     break;
    case 301: if (SpeakerSound(SPKFirst200Avg,"",0,0)==true) 
     {
      gSpeakNo=4;
      gSpeaking=false;
     }
     break;
    // After naming a clear leader, this branch jumps to step 6 and skips the SeeFront lines of
    // steps 4 and 5.
    case 302: if (SpeakerSound(SPKFirst200,gFirst200FB,lSortHorNo[1],0)==true) 
     {
      gSpeakNo=6;
      gSpeaking=false;
     }
     break;
    case 303: if (SpeakerSound(SPKStartSlowHorse,gStartSlowHorseFB,lSortHorNo[6],0)==true) 
     {
      gSpeakNo=4;
      gSpeaking=false;
     }
     break;
    case 4: if (SpeakerSound(SPKSeeFront,"",0,0)==true) 
     {
      gSpeakNo=5;
      gSpeaking=false;
     }
     break;
    case 5: if (SpeakerSound(SPKSeeFrontLead,gSeeFrontLeadFB,lSortHorNo[1],0)==true) 
     {
      gSpeakNo=6;
      gSpeaking=false;
     }
     break;
    // Buckets the gap from first to second: under 150 takes the near phrase, 150 to 320 the 1Body
    // phrase, up to 640 the 2Body phrase, and above 640 the 3Body phrase. The ranges share their
    // end values and the first match wins, so a gap of exactly 320 takes 602.
    case 6:   
     if (lSortHorDistance[1] - lSortHorDistance[2] < 150)
     {
      gSpeakNo=601;
      gSpeaking=false;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[2] >= 150) && (lSortHorDistance[1] - lSortHorDistance[2] <= 320))
     {
      gSpeakNo=602;
      gSpeaking=false;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[2] >= 320) && (lSortHorDistance[1] - lSortHorDistance[2] <= 640))
     {
      gSpeakNo=603;
      gSpeaking=false;
     }
     else if (lSortHorDistance[1] - lSortHorDistance[2] > 640)
     {
      gSpeakNo=604;
      gSpeaking=false;
     }
     break;
    // The variant index and code were redrawn by RandNearHorseNo when this step was armed, so each
    // table uses a different variant from its last use.
    case 601: if (SpeakerSound(SPKNearHorse[gSpeakNearRndNo],gSpeakNearFB,lSortHorNo[2],0)==true) 
     {
      gSpeakNo=7;
      gSpeaking=false;
     }
     break;
    case 602:
     if (SpeakerSound(SPK1BodyHorse[gSpeak1BodyRndNo],gSpeak1BodyFB,lSortHorNo[2],0)==true) 
     {
      gSpeakNo=7;
      gSpeaking=false;
     }
     break;
    case 603:
     if (SpeakerSound(SPK2BodyHorse[gSpeak2BodyRndNo],gSpeak2BodyFB,lSortHorNo[2],0)==true) 
     {
      gSpeakNo=7;
      gSpeaking=false;
     }
     break;
    case 604: if (SpeakerSound(SPK3BodyHorse[gSpeak3BodyRndNo],gSpeak3BodyFB,lSortHorNo[2],0)==true) 
     {
      gSpeakNo=7;
      gSpeaking=false;
     }
     break;
    // Same buckets as step 6, applied to second versus third and naming the third horse; step 8
    // repeats them for third versus fourth.
    case 7:   
     if (lSortHorDistance[2] - lSortHorDistance[3] < 150)
     {
      gSpeakNo=701;
      gSpeaking=false;
     }
     else if ((lSortHorDistance[2] - lSortHorDistance[3] >= 150) && (lSortHorDistance[2] - lSortHorDistance[3] <= 320))
     {
      gSpeakNo=702;
      gSpeaking=false;
     }
     else if ((lSortHorDistance[2] - lSortHorDistance[3] >= 320) && (lSortHorDistance[2] - lSortHorDistance[3] <= 640))
     {
      gSpeakNo=703;
      gSpeaking=false;
     }
     else if (lSortHorDistance[2] - lSortHorDistance[3] > 640)
     {
      gSpeakNo=704;
      gSpeaking=false;
     }
     break;
    case 701:   if (SpeakerSound(SPKNearHorse[gSpeakNearRndNo],gSpeakNearFB,lSortHorNo[3],0)==true) 
     {
      gSpeakNo=8;
      gSpeaking=false;
     }
     break;
    case 702:
     if (SpeakerSound(SPK1BodyHorse[gSpeak1BodyRndNo],gSpeak1BodyFB,lSortHorNo[3],0)==true) 
     {
      gSpeakNo=8;
      gSpeaking=false;
     }
     break;
    case 703:
     if (SpeakerSound(SPK2BodyHorse[gSpeak2BodyRndNo],gSpeak2BodyFB,lSortHorNo[3],0)==true) 
     {
      gSpeakNo=8;
      gSpeaking=false;
     }
     break;
    case 704: if (SpeakerSound(SPK3BodyHorse[gSpeak3BodyRndNo],gSpeak3BodyFB,lSortHorNo[3],0)==true) 
     {
      gSpeakNo=8;
      gSpeaking=false;
     }
     break;
    case 8:   
     if (lSortHorDistance[3] - lSortHorDistance[4] < 150)
     {
      gSpeakNo=801;
      gSpeaking=false;
     }
     else if ((lSortHorDistance[3] - lSortHorDistance[4] >= 150) && (lSortHorDistance[3] - lSortHorDistance[4] <= 320))
     {
      gSpeakNo=802;
      gSpeaking=false;
     }
     else if ((lSortHorDistance[3] - lSortHorDistance[4] >= 320) && (lSortHorDistance[3] - lSortHorDistance[4] <= 640))
     {
      gSpeakNo=803;
      gSpeaking=false;
     }
     else if (lSortHorDistance[3] - lSortHorDistance[4] > 640)
     {
      gSpeakNo=804;
      gSpeaking=false;
     }
     break;
      case 801:   if (SpeakerSound(SPKNearHorse[gSpeakNearRndNo],gSpeakNearFB,lSortHorNo[4],0)==true) 
     {
      gSpeakNo=9;
      gSpeaking=false;
     }
      break;
    case 802:
     if (SpeakerSound(SPK1BodyHorse[gSpeak1BodyRndNo],gSpeak1BodyFB,lSortHorNo[4],0)==true) 
     {
      gSpeakNo=9;
      gSpeaking=false;
     }
     break;
    case 803:
     if (SpeakerSound(SPK2BodyHorse[gSpeak2BodyRndNo],gSpeak2BodyFB,lSortHorNo[4],0)==true) 
     {
      gSpeakNo=9;
      gSpeaking=false;
     }
     break;
    case 804: if (SpeakerSound(SPK3BodyHorse[gSpeak3BodyRndNo],gSpeak3BodyFB,lSortHorNo[4],0)==true) 
     {
      gSpeakNo=9;
      gSpeaking=false;
     }
     break;
    // Names the horse in sixth place with the back-of-field phrase.
    case 9: if (SpeakerSound(SPKBackHorse[gBackHorseRndNo],gBackHorseFB,lSortHorNo[6],0)==true) 
     {
      gSpeakNo=10;     
      gSpeaking=false;
     }
     break;
    // Turns the leader-to-sixth spread into a distance clip index, in 320-wide buckets starting at
    // 960. Under 960 gives 3 and a spread of 1500 gives 5. A spread of exactly 1280 gives 4,
    // because the earlier range matches first.
    case 10:   
     if (lSortHorDistance[1] - lSortHorDistance[6] < 960)
     {
      lNo=3;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 960) && (lSortHorDistance[1] - lSortHorDistance[6] <= 1280))
     {
      lNo=4;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 1280) && (lSortHorDistance[1] - lSortHorDistance[6] <= 1600))
     {
      lNo=5;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 1600) && (lSortHorDistance[1] - lSortHorDistance[6] <= 1920))
     {
      lNo=6;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 1920) && (lSortHorDistance[1] - lSortHorDistance[6] <= 2240))
     {
      lNo=7;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 2240) && (lSortHorDistance[1] - lSortHorDistance[6] <= 2560))
     {
      lNo=8;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 2560) && (lSortHorDistance[1] - lSortHorDistance[6] <= 2880))
     {
      lNo=9;
     }
     else if ((lSortHorDistance[1] - lSortHorDistance[6] >= 2880) && (lSortHorDistance[1] - lSortHorDistance[6] <= 3200))
     {
      lNo=10;
     }
     if (SpeakerSound(SPKHorseDistance[lNo],"",0,0)==true) //倒數10
     {
      gSpeakNo=11;
      gSpeaking=false;
     }
     else
     {
      UnityEngine.Debug.Log("talk");
      SoundPlay(3,SPKHorseDistance[lNo],1,true);
     }
     break;
    case 11: if (SpeakerSound(SPKLast400,"",0,0)==true)
     {
      gSpeakNo=12;
      gSpeaking=false;
     }
     break;
    // Steps 12 to 16 name positions 1 to 5 from the order captured when step 11 was armed. Their
    // triggers do not call SortHorArr, so the list stays the same across these five lines.
    case 12:   if (SpeakerSound(SPK400First,g400FirstFB,lSortHorNo[1],0)==true)
     {
      gSpeakNo=13;
      gSpeaking=false;
     }
     break;
    case 13:   if (SpeakerSound(SPK400Second,g400SecondFB,lSortHorNo[2],0)==true)
     {
      gSpeakNo=14;
      gSpeaking=false;
     }
     break;
    case 14:   if (SpeakerSound(SPK400Third,g400ThirdFB,lSortHorNo[3],0)==true)
     {
      gSpeakNo=15;
      gSpeaking=false;
     }
     break;
    case 15:   if (SpeakerSound(SPK400Fourth,g400FourthFB,lSortHorNo[4],0)==true)
     {
      gSpeakNo=16;
      gSpeaking=false;
     }
     break;
    case 16:   if (SpeakerSound(SPK400Fifth,g400FifthFB,lSortHorNo[5],0)==true)
     {
      gSpeakNo=17;
      gSpeaking=false;
     }
     break;
    case 17: if (SpeakerSound(SPKLast200,"",0,0)==true) 
     {
      gSpeakNo=18;
      gSpeaking=false;
     }
     break;
    // Plays slot 1's horse with the clip chosen by its g200SpeakPos: 1 inside, 2 center, 3
    // outside.
    case 18: llNo=g200SpeakPos[1]; 
     switch (llNo) 
     {
      case 1: if (SpeakerSound(SPK200InSide,g200SideFB[1],g200SpeakNo[1],0)==true)
       {
        gSpeakNo=19;
        gSpeaking=false;
       }
       break;
      case 2: if (SpeakerSound(SPK200Center,g200SideFB[1],g200SpeakNo[1],0)==true)
       {
        gSpeakNo=19;
        gSpeaking=false;
       }
       break;
      case 3: if (SpeakerSound(SPK200OutSide,g200SideFB[1],g200SpeakNo[1],0)==true)
       {
        gSpeakNo=19;
        gSpeaking=false;
       }
       break;
     }
     break;
    // Same as step 18, for slot 2.
    case 19: llNo=g200SpeakPos[2]; 
     switch (llNo) 
     {
      case 1: if (SpeakerSound(SPK200InSide,g200SideFB[2],g200SpeakNo[2],0)==true)
       {
        gSpeakNo=20;
        gSpeaking=false;
       }
       break;
      case 2: if (SpeakerSound(SPK200Center,g200SideFB[2],g200SpeakNo[2],0)==true)
       {
        gSpeakNo=20;
        gSpeaking=false;
       }
       break;
      case 3: if (SpeakerSound(SPK200OutSide,g200SideFB[2],g200SpeakNo[2],0)==true)
       {
        gSpeakNo=20;
        gSpeaking=false;
       }
       break;
     }
     break;
    // Same as step 18, for slot 3.
    case 20: llNo=g200SpeakPos[3]; 
     switch (llNo) 
     {
      case 1: if (SpeakerSound(SPK200InSide,g200SideFB[3],g200SpeakNo[3],0)==true)
       {
        gSpeakNo=21;
        gSpeaking=false;
       }
       break;
      case 2: if (SpeakerSound(SPK200Center,g200SideFB[3],g200SpeakNo[3],0)==true)
       {
        gSpeakNo=21;
        gSpeaking=false;
       }
       break;
      case 3: if (SpeakerSound(SPK200OutSide,g200SideFB[3],g200SpeakNo[3],0)==true)
       {
        gSpeakNo=21;
        gSpeaking=false;
       }
       break;
     }
     break;
    case 21: if (SpeakerSound(SPKLast50,"",0,0)==true)
     {
      gSpeakNo=22;
      gSpeaking=false;
     }
     break;
    // Example: first horse at 10040 and second at 10000 differ by 40, so 2201 names both horses.
    // If the first leads by 80, flag 1 gives 2202, naming the leader, and flag 2 gives 2203,
    // naming the trailer. 2204 and 2205 mirror this when the second horse leads.
    case 22: if (Mathf.Abs(RunV.gRacRunHor[BetF.gFirstHorseNo] - RunV.gRacRunHor[BetF.gSecondHorseNo]) < 50)
     {
      gSpeakNo=2201;
      gSpeaking=false;
     }
     else if (RunV.gRacRunHor[BetF.gFirstHorseNo] > RunV.gRacRunHor[BetF.gSecondHorseNo])
     {
      if (g50RunFlag == 1) 
      {
       gSpeakNo=2202;
       gSpeaking=false;
      }
      else
      { 
       gSpeakNo=2203;
       gSpeaking=false;
      }
     }
     else
     {
      if (g50RunFlag == 1) 
      {
       gSpeakNo=2204;
       gSpeaking=false;
      }
      else
      { 
       gSpeakNo=2205;
       gSpeaking=false;
      }
     }
     break;
    // A1 plays the pair clip for the two horses before the phrase.
    case 2201: if (SpeakerSound(SPK50Run1,"A1",BetF.gFirstHorseNo,BetF.gSecondHorseNo)==true) 
     {
      gSpeakNo=23;
      gSpeaking=false;
     }
     break;
    case 2202: if (SpeakerSound(SPK50Run2,"F7",BetF.gFirstHorseNo,0)==true) 
     {
      gSpeakNo=23;
      gSpeaking=false;
     }
     break;
    case 2203: if (SpeakerSound(SPK50Run2,"F7",BetF.gSecondHorseNo,0)==true) 
     {
      gSpeakNo=23;
      gSpeaking=false;
     }
     break;
    case 2204: if (SpeakerSound(SPK50Run2,"F7",BetF.gSecondHorseNo,0)==true) 
     {
      gSpeakNo=23;
      gSpeaking=false;
     }
     break;
    case 2205: if (SpeakerSound(SPK50Run2,"F7",BetF.gFirstHorseNo,0)==true) 
     {
      gSpeakNo=23;
      gSpeaking=false;
     }
     break;
    case 23: if (SpeakerSound(SPKFinish,"",0,0)==true) 
     {
      gSpeakNo=24;
      gSpeaking=false;
     }
     break;
    // Uses a signed gap. Only a first horse ahead by more than 50 takes the straight win call
    // 2401, which leads to the second-place call at 27. Otherwise the photo call 2402 names both
    // horses and leads to the third-place call at 30. gSpeaking stays true, so the chosen branch
    // plays on the next call without waiting for a trigger.
    case 24: 
     if (RunV.gRacRunHor[BetF.gFirstHorseNo] - RunV.gRacRunHor[BetF.gSecondHorseNo] > 50)
     {
      gSpeakNo=2401;
     }
     else
     {
      gSpeakNo=2402;
     }
     break;
    case 2401: if (SpeakerSound(SPKFinishWin,gFinishWinFB,BetF.gFirstHorseNo,0)==true) 
     {
      gSpeakNo=27;
      gSpeaking=false;
     }
     break;
    case 2402: if (SpeakerSound(SPKFinishWinPhoto,gFinishWinPhotoFB,BetF.gFirstHorseNo,BetF.gSecondHorseNo)==true) 
     {
      gSpeakNo=30;
      gSpeaking=false;
     }
     break;
    case 27: 
     // Same pattern for second against the third horse: a lead of more than 50 takes 2701,
     // otherwise the photo clip 2702 names both. gSpeaking again stays true.
     if (RunV.gRacRunHor[BetF.gSecondHorseNo] - RunV.gRacRunHor[RunV.gRacRunAIWinner[3]] > 50)
     {
      gSpeakNo=2701;
     }
     else
     {
      gSpeakNo=2702;
     }
     break;
    case 2701: if (SpeakerSound(SPKFinishSecond,gFinishSecondFB,BetF.gSecondHorseNo,0)==true) 
     {
      gSpeakNo=31;
      gSpeaking=false;
     }
     break;
    case 2702: if (SpeakerSound(SPKFinishSecondPhoto,gFinishSecondPhotoFB,BetF.gSecondHorseNo,RunV.gRacRunAIWinner[3])==true) 
     {
      gSpeakNo=31;
      gSpeaking=false;
     }
     break;
    // Step 31 has no case in either block, so the commentary ends here until gSpeakNo is set
    // again.
    case 30: if (SpeakerSound(SPKFinishThird,gFinishThirdFB,RunV.gRacRunAIWinner[3],0)==true) 
     {
      gSpeakNo=31;
      gSpeaking=false;
     }
     break;
   } 
  }
 

  // Runs after the first block in the same call, so a step that has just finished is armed at once
  // if its trigger already holds.
  if (gSpeaking == false)
  {
   switch (gSpeakNo)
   {
    // Once the gate opens, plays the gate sound on channel 0 a single time. The open-gate line is
    // armed only after the leader has run 500, and the field is sorted first.
    case 2: if (RunV.gGateOpen == true)
     {
      if (gGateOpenSound==false)
      {
       SoundPlay(0,AudStandOpen,1,false);
       gGateOpenSound=true;
      }
     } 
     if (RunV.gGateOpen == true && RunV.gRacRunHor[RunF.FindHorsePos(1)] >= 500)
     {
      gSpeaking=true;
      SortHorArr();
     }
     break;
    // These steps arm at once, with a fresh order and new phrase variants, so the gap and distance
    // decisions read current positions.
    case 3:
    case 4:
    case 5:
    case 6:
    case 7:
    case 8:
    case 9:
    case 10:
     gSpeaking=true;
     SortHorArr();
     RandNearHorseNo();
     break;
    case 301:
    case 302:
    case 303:
     gSpeaking=true;
     SortHorArr();
     RandNearHorseNo();
     break;
    case 601:
    case 602:
    case 603:
    case 604:
     gSpeaking=true;
     SortHorArr();
     RandNearHorseNo();
     break;
    case 701:
    case 702:
    case 703:
    case 704:
     gSpeaking=true;
     SortHorArr();
     RandNearHorseNo();
     break;
    case 801:
    case 802:
    case 803:
    case 804:
     gSpeaking=true;
     SortHorArr();
     RandNearHorseNo();
     break;
    // Arms without sorting, keeping the order captured at step 11.
    case 12:
    case 13:
    case 14:
    case 15:
    case 16:
     gSpeaking=true;
     break;
    // Waits until the leader reaches RunV.gRacLastDistance[4], then takes the order snapshot used
    // by steps 12 to 16.
    case 11: if (RunV.gRacRunHor[RunF.FindHorsePos(1)] >= RunV.gRacLastDistance[4])
     {
      gSpeaking=true;
      SortHorArr();
     }
     break;  
    case 17: gSpeaking=true;
     break;
    case 18: gSpeaking=true;
     // Ranks the three slot horses by gRacRunVer, lowest first, into positions 1 to 3; ties go to
     // the lower slot. Example: values 30, 10 and 20 give slot 2 position 1. Since 30 is not at
     // most 20, slot 3 then takes 2 and slot 1 takes 3. gSpeaking is already true, so step 18
     // plays on the next call.
     if (RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[2]] && RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[3]])
     {
      g200SpeakPos[1]=1;
      if (RunV.gRacRunVer[g200SpeakNo[2]] <= RunV.gRacRunVer[g200SpeakNo[3]])
      {
       g200SpeakPos[2]=2;
       g200SpeakPos[3]=3;
      }
      else
      {
       g200SpeakPos[3]=2;
       g200SpeakPos[2]=3;
      }
     }
     else if (RunV.gRacRunVer[g200SpeakNo[2]] <= RunV.gRacRunVer[g200SpeakNo[1]] && RunV.gRacRunVer[g200SpeakNo[2]] <= RunV.gRacRunVer[g200SpeakNo[3]])
     {
      g200SpeakPos[2]=1;
      if (RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[3]])
      {
       g200SpeakPos[1]=2;
       g200SpeakPos[3]=3;
      }
      else
      {
       g200SpeakPos[3]=2;
       g200SpeakPos[1]=3;
      }
     }
     else if (RunV.gRacRunVer[g200SpeakNo[3]] <= RunV.gRacRunVer[g200SpeakNo[1]] && RunV.gRacRunVer[g200SpeakNo[3]] <= RunV.gRacRunVer[g200SpeakNo[2]])
     {
      g200SpeakPos[3]=1;
      if (RunV.gRacRunVer[g200SpeakNo[1]] <= RunV.gRacRunVer[g200SpeakNo[2]])
      {
       g200SpeakPos[1]=2;
       g200SpeakPos[2]=3;
      }
      else
      {
       g200SpeakPos[2]=2;
       g200SpeakPos[1]=3;
      }
     }
     break;
    case 19:
    case 20:
    case 21: gSpeaking=true;
     break;
    case 22:
    case 2201:
    case 2202:
    case 2203:
    case 2204:
    case 2205:
     gSpeaking=true;
     SortHorArr();
     break;
    // Holds the finish call until the leader passes RunV.gRacLastDistance[1] plus 5000.
    case 23: if (RunV.gRacRunHor[RunF.FindHorsePos(1)] >= RunV.gRacLastDistance[1]+5000)
     {
      gSpeaking=true;
      SortHorArr();
     }
     break;
    case 24: 
    case 2401: 
    case 2402:
     gSpeaking=true;
     SortHorArr();
     break;
    case 27: 
    case 2701:
    case 2702: 
     gSpeaking=true;
     break;
    // Cases 25, 26, 28 and 29 arm the same way as 30; step 31 falls to the default and is never
    // armed.
    case 25: 
    case 26:
    case 28:
    case 29:
    case 30: 
     gSpeaking=true;
     break;
    default:
     break;   
   }
  }

 }

} //end_of_SpeakerControl 公用解說控制

/// <summary>
/// Plays one commentary line on channel 3 as up to two clips in sequence. Each call advances at
/// most one stage, so it is called repeatedly with the same arguments until it returns true, on a
/// call that finds the channel idle after the last clip. An empty lNoStr plays lSound1 alone; F1 to
/// F7 play SPKFrontNo_n[lHorseNo] and then lSound1; B1 to B3 play lSound1 and then
/// SPKBackNo_n[lHorseNo]. A1 plays the pair clip and then lSound1, and C1 plays lSound1 and then
/// the pair clip.
/// </summary>
public static bool SpeakerSound(AudioClip lSound1,string lNoStr,int lHorseNo,int lHorseNo2) 
{ //解說+進度結束時判斷
 //gisSpeaking= 是否播放中 lSound1解說物件 lNoStr數字檔類別 lHorseNo後續馬號
 bool lret=false;
 int lgHorseNo=0;
 int lgHorseNo2=0;
 // Orders the two horse numbers ascending for the SPKFront2No1 lookup, which holds only [low,
 // high] cells; for example, 5 and 2 become [2,5]. Single-horse calls pass 0 as lHorseNo2, and
 // only the A1 and C1 layouts read the sorted pair.
 if (lHorseNo > lHorseNo2)
 {
  lgHorseNo=lHorseNo2;
  lgHorseNo2=lHorseNo;
 }
 else
 {
  lgHorseNo=lHorseNo;
  lgHorseNo2=lHorseNo2;
 }
 lret=false;
 if (lNoStr == "")
 {
  // The first call starts the clip; a later call returns true once channel 3 is idle.
  if (gisSpeaking == false)
  {
   SoundPlay(3,lSound1,1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    lret=true;
    gisSpeaking=false;
   }
  }
 }
 else if (lNoStr == "F1")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_1[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     // This idle check is reached only on a call after the phrase was started, so it reports the
     // end of the phrase.
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "F2")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_2[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "F3")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_3[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "F4")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_4[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "F5")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_5[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "F6")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_6[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "F7")
 {
  if (gisSpeaking == false)
  {
   SoundPlay(3,SPKFrontNo_7[lHorseNo],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "B1")
 {
  // B layouts set gisSpeakingNo for the phrase first and gisSpeaking for the number second, the
  // reverse of the F layouts.
  if (gisSpeakingNo==false)
  {
   SoundPlay(3,lSound1,1,true);
   gisSpeakingNo=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeaking == false)
    {
     SoundPlay(3,SPKBackNo_1[lHorseNo],1,true);
     gisSpeaking=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeaking=false;
      gisSpeakingNo=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "B2")
 {
  if (gisSpeakingNo==false)
  {
   SoundPlay(3,lSound1,1,true);
   gisSpeakingNo=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeaking == false)
    {
     SoundPlay(3,SPKBackNo_2[lHorseNo],1,true);
     gisSpeaking=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeaking=false;
      gisSpeakingNo=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "B3")
 {
  if (gisSpeakingNo==false)
  {
   SoundPlay(3,lSound1,1,true);
   gisSpeakingNo=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeaking == false)
    {
     SoundPlay(3,SPKBackNo_3[lHorseNo],1,true);
     gisSpeaking=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeaking=false;
      gisSpeakingNo=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "A1")
 {
  if (gisSpeaking == false)
  {
   // Pair clip first, then the phrase, with the same flag order as the F layouts.
   SoundPlay(3,SPKFront2No1[lgHorseNo,lgHorseNo2],1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,lSound1,1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 else if (lNoStr == "C1")
 {
  // Phrase first, then the pair clip. Here gisSpeaking marks the phrase and gisSpeakingNo marks
  // the pair clip.
  if (gisSpeaking == false)
  {
   SoundPlay(3,lSound1,1,true);
   gisSpeaking=true;
  }
  else
  {
   if (AudSource[3].isPlaying == false)
   {
    if (gisSpeakingNo==false)
    {
     SoundPlay(3,SPKFront2No1[lgHorseNo,lgHorseNo2],1,true);
     gisSpeakingNo=true;
    }
    else
    {
     if (AudSource[3].isPlaying == false)
     {
      lret=true;
      gisSpeakingNo=false;
      gisSpeaking=false;
     }
    }
   }
  }
 }
 return lret;
} //end_of_Speaker_soundplay

/// <summary>
/// Rebuilds lSortHorNo and lSortHorDistance for positions 1 to gNoofRacingHorse from
/// RunF.FindHorsePos and RunV.gRacRunHor, leaving index 0 untouched. The gap steps read indices up
/// to 6, so they rely on at least six runners.
/// </summary>
public static void SortHorArr()
{
 int i=0;
 for (i=1;i<=lSortHorNo.Length-1;i++)
 {
  lSortHorNo[i]=RunF.FindHorsePos(i);
  lSortHorDistance[i]=(int)RunV.gRacRunHor[lSortHorNo[i]];
 }
} //end_of_排列計算
 
public static void RandNearHorseNo()
{
 int lnum=0;
 // Each loop starts at 0, which always fails the exit test, and keeps drawing until it gets a
 // nonzero number different from the old index. Example: with gSpeakNearRndNo at 2 and draws of 2
 // then 3, the index becomes 3. Near variant 1 then uses F1, and variants 2 and 3 use B1.
 for (lnum=0;(gSpeakNearRndNo == lnum || lnum == 0);lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1));
 gSpeakNearRndNo=lnum;
 switch (gSpeakNearRndNo)
 {
  case 1: gSpeakNearFB="F1";break;
  case 2: gSpeakNearFB="B1";break;
  case 3: gSpeakNearFB="B1";break;
 }
 gSpeakNearInSideRndNo=1;
 gSpeakNearInSideFB="B1";
 gSpeakNearOutSideRndNo=1;
 gSpeakNearOutSideFB="B1";
 // Same redraw for the gap and back-of-field tables, whose codes are always B1.
 for (lnum=0;(gSpeak1BodyRndNo == lnum || lnum == 0);lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1));
 gSpeak1BodyRndNo=lnum;
 gSpeak1BodyFB="B1";
 for (lnum=0;(gSpeak2BodyRndNo == lnum || lnum == 0);lnum=(int)(Mathf.Floor(UnityEngine.Random.value*4)+1));
 gSpeak2BodyRndNo=lnum;
 gSpeak2BodyFB="B1";
 for (lnum=0;(gSpeak3BodyRndNo == lnum || lnum == 0);lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1));
 gSpeak3BodyRndNo=lnum;
 gSpeak3BodyFB="B1";
 for (lnum=0;(gBackHorseRndNo == lnum || lnum == 0);lnum=(int)(Mathf.Floor(UnityEngine.Random.value*3)+1));
 gBackHorseRndNo=lnum;
 gBackHorseFB="B1";
}
 
/// <summary>
/// Plays a clip on one channel unless that channel's mute switch is 1: channel 3 obeys gStopSpeaker
/// and all others obey gStopSound. lLoop does not touch AudioSource.loop. When it is false, the
/// channel is stopped and PlayOneShot fires at once. When it is true, the clip is assigned and
/// played only if the channel is idle; otherwise the request is dropped. SpeakerSound always passes
/// true and detects the end of a clip through isPlaying.
/// </summary>
public static void SoundPlay(int lChannel,AudioClip lSound,float lVolume,bool lLoop) //各音軌進行音樂播放
{
 bool lallowPlay=false;
 lallowPlay=true;
 if (lChannel != 3 && gStopSound == 1) //0音軌(選項小喇叭音效開關)
 {  //背景音樂
  lallowPlay=false;
 }
 else if (lChannel == 3 && gStopSpeaker == 1)
 {  //解說
  lallowPlay=false; 
 }
  
 if (lallowPlay == true) 
 { 
  if (lLoop == false)
  {
   AudSource[lChannel].Stop();
   AudSource[lChannel].PlayOneShot(lSound,lVolume);
  }  
  else
  { 
   if (AudSource[lChannel].isPlaying == false) 
   {
    AudSource[lChannel].clip = lSound;
    AudSource[lChannel].volume=lVolume;
    AudSource[lChannel].Play();
   }
  }
 }
}

}
