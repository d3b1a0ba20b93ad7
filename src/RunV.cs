/*
 * Keeps the race scene's shared state as public static fields on one MonoBehaviour: layout
 * constants for the screen, horse pictures and track, computed start positions for each grass and
 * dirt distance, and slots for race, horse, user, replay, jockey and camera data. There are no
 * methods, so other scripts read and write these fields directly as RunV members. Because the
 * fields are static, each value is shared by the whole process and is not tied to an attached
 * instance or to a scene load. Static initializers run in declaration order, so the horse count
 * and half-round lengths near the top get their values before the arrays and start positions below
 * use them. Fields without an initializer start at 0, false, null or a zero vector.
 */
using UnityEngine;

/// <summary>
/// The class declares only static fields, so an attached instance carries no data of its own.
/// </summary>
[System.Serializable]
public class RunV : MonoBehaviour{
	#region running variable

	public static int gLang;

	/// <summary>
	/// Every per-horse array below is sized gNoofRacingHorse+1, which gives 7 slots indexed 0 to 6,
	/// so a horse number from 1 to 6 can be used as an index directly. The arrays are built once by
	/// the static initializer, and assigning a new count later does not resize them. This field
	/// must stay declared above those arrays; otherwise it would still read 0 when they are built,
	/// and each array would have length 1.
	/// </summary>
	public static int gNoofRacingHorse = 6;
	public static int gNoofHC = 10;
	/// <summary>
	/// The value is counted in the 0.02 units named beside it, so 45 of them make 0.9.
	/// </summary>
	public static int gRacTimeFlag = 45; // in 0.02 times / sec

	/// <summary>
	/// Screen width, screen height and course top have no initializer, so they read 0 until
	/// assigned, while the course bottom is preset to 2748.
	/// </summary>
	public static int gRunScreenWidth ;
	public static int gRunScreenHeight ;
	public static int gRunRaceCourseTop ;
	public static int gRunRaceCourseBottom = 2748;
	
	/// <summary>
	/// The horse's actual size of 320 by 82 is larger than its 110 by 73 picture; jockey pictures
	/// share the 110 width but are only 50 high.
	/// </summary>
	public static int gRunHorseActualWidth = 320;
	public static int gRunHorseActualHeight = 82;
	public static int gRunHorsePicWidth = 110;
	public static int gRunHorsePicHeight = 73;
	public static int gRunJockeyPicWidth = 110;
	public static int gRunJockeyPicHeight = 50;
	// 10000 mean 1 meter
	public static float gRunGrassHalfRoundLenght = 45242.703f;
	public static float gRunDirtHalfRoundLenght = 32183.104f;
	public static float gPI = 3.1415927f;

	/// <summary>
	/// The 1000 grass start has an X but no Z initializer, so its Z reads 0 until some code assigns
	/// it.
	/// </summary>
	public static int gRunGrass1000StartX = 2228;
	public static int gRunGrass1000StartZ ;

	/// <summary>
	/// The short grass starts, from 1200 to 1800, share X 32534.4 and set Z to 55000 plus what
	/// remains of the distance after one half-round and a 45000 segment. Distances are scaled by
	/// 100, so 1200 becomes 120000, and 120000 - 45242.703 - 45000 = 29757.297, which gives Z =
	/// 84757.297.
	/// </summary>
	public static float gRunGrass1200StartX = 32534.4f;
	public static float gRunGrass1200StartZ = 55000 + (120000 - gRunGrassHalfRoundLenght - 45000);

	public static float gRunGrass1400StartX = 32534.4f;
	/// <summary>
	/// Each extra 200 of distance adds 20000 to Z, so 1400 gives about 104757.297.
	/// </summary>
	public static float gRunGrass1400StartZ = 55000 + (140000 - gRunGrassHalfRoundLenght - 45000);

	public static float gRunGrass1600StartX = 32534.4f;
	public static float gRunGrass1600StartZ = 55000 + (160000 - gRunGrassHalfRoundLenght - 45000);

	public static float gRunGrass1800StartX = 32534.4f;
	/// <summary>
	/// For 1800 the result is 55000 + (180000 - 90242.703), about 144757.297, the largest Z in this
	/// group.
	/// </summary>
	public static float gRunGrass1800StartZ = 55000 + (180000 - gRunGrassHalfRoundLenght - 45000);

	/// <summary>
	/// The long grass starts subtract from 105000 the part of the distance beyond 45000 + 50000
	/// plus two half-rounds, which comes to 185485.406. For 2000, 200000 - 185485.406 = 14514.594,
	/// so Z is about 90485.406. In this group each extra 200 of distance lowers Z by 20000, down to
	/// about 50485.406 for 2400.
	/// </summary>
	public static int gRunGrass2000StartX = 2228;
	public static float gRunGrass2000StartZ = 105000 - (200000 - (45000 + gRunGrassHalfRoundLenght + 50000 + gRunGrassHalfRoundLenght));

	public static int gRunGrass2200StartX = 2228;
	public static float gRunGrass2200StartZ = 105000 - (220000 - (45000 + gRunGrassHalfRoundLenght + 50000 + gRunGrassHalfRoundLenght));

	public static int gRunGrass2400StartX = 2228;
	public static float gRunGrass2400StartZ = 105000 - (240000 - (45000 + gRunGrassHalfRoundLenght + 50000 + gRunGrassHalfRoundLenght));

	/// <summary>
	/// Dirt 1200 follows the short grass pattern, using the dirt half-round, a 44500 segment and a
	/// 55500 base: 120000 - 32183.104 - 44500 = 43316.896, so Z is about 98816.896.
	/// </summary>
	public static int gRunDirt1200StartX = 28377;
	public static float gRunDirt1200StartZ = 55500 + (120000 - gRunDirtHalfRoundLenght - 44500);

	/// <summary>
	/// The longer dirt starts share X 6385 and subtract from 104500 the distance beyond 44500 +
	/// 49000 plus two dirt half-rounds, which comes to 157866.208. For 1650, 165000 - 157866.208 =
	/// 7133.792, so Z is about 97366.208; 1800 gives about 82366.208.
	/// </summary>
	public static int gRunDirt1650StartX = 6385;
	public static float gRunDirt1650StartZ = 104500 - (165000 - (44500 + gRunDirtHalfRoundLenght + 49000 + gRunDirtHalfRoundLenght));

	public static int gRunDirt1800StartX = 6385;
	public static float gRunDirt1800StartZ = 104500 - (180000 - (44500 + gRunDirtHalfRoundLenght + 49000 + gRunDirtHalfRoundLenght));

	public static int gRunDirt2000StartX = 6385;
	/// <summary>
	/// For 2000, 200000 - 157866.208 = 42133.792, which leaves Z at about 62366.208.
	/// </summary>
	public static float gRunDirt2000StartZ = 104500 - (200000 - (44500 + gRunDirtHalfRoundLenght + 49000 + gRunDirtHalfRoundLenght));

	// running variable

	public static int gRacSession ;
	/// <summary>
	/// These race settings have no initializer, so each reads 0 until it is assigned.
	/// </summary>
	public static int gRacWT ;
	public static int gRacClass ;
	public static int gRacType ;
	public static int gRacGroup ;
	public static float gRacDistance;
	public static int gRacLand ;
	public static int gRacWeather ;
	/// <summary>
	/// The race count and times are held as long, so they can go past the int limit of 2147483647.
	/// </summary>
	public static long gRacCount ;
	public static long gRacRemindTime ;
	public static long gRacLastTime ;
	public static int gRacNo ;
	/// <summary>
	/// These arrays are sized 11 and 5 by literals rather than by the horse count, so their lengths
	/// stay fixed if gNoofRacingHorse changes.
	/// </summary>
	public static float[] gRacFirstDistance = new float[11] ; 
	public static float[] gRacLastDistance = new float[11] ;
	public static float[] gRacRunDistance = new float[5] ;
	public static float[] gRacRoundDistance = new float[5] ;
	public static int gRacStatus ; // 0-Start 1-Finish 2-Settlement
	public static int gRacInt; // 0-Best Try 1-Speed Run 2-Sunrule MAx 3-Replay 4-Spectator Mode
	public static int gRacUserControlHorse ;
	public static float gRacControlLFStart;
	public static float gRacControlLFEnd;
	public static int gRacMode ;
	public static int gRacTestMode ;
	public static bool gRacControlView ;
	public static int gRacCountDown ;
	public static int gRacDelateCountDown ;
	
	public static int gRacTempResult ;
	public static int gRacReplayCount ;
	public static long gRacTotalTime ;
	public static int gRacFastRecord ;
	public static int gRacWinCredits ;
	public static int gRacWinSpecialCredits ;
	public static int gRacFullWinCredits ;
	public static int gRacTimeStatus ;
	public static int gRacNoofComputerHorse ;
	public static bool gRacRecFinishSignal ;
	public static bool gRacHaveRunning ;
	public static long gRacRunUserTime ;
	/// <summary>
	/// The four weather values are separate float fields rather than an array, so each one has to
	/// be named on its own.
	/// </summary>
	public static float gRacHorHitWeatherRM1 ;
	public static float gRacHorHitWeatherRM2 ;
	public static float gRacHorHitWeatherRM3 ;
	public static float gRacHorHitWeatherRM4 ;
	public static int gRacRunSideBetHorseNo;
	public static int gRacRunSideBetCredits;
	public static float gRunTempInterval ;
	
	public static int gRacFastHorseMaxSpeed ;
	public static int gRacSlowHorseMaxSpeed ;
	
	public static bool gRacUseSuperComHorse ;
	
	/// <summary>
	/// Elements of these per-horse string arrays start as null, not as empty strings, so the first
	/// append or comparison in a race meets null.
	/// </summary>
	public static string[] gRacHorTempClickRec = new string[gNoofRacingHorse+1];
	public static string[] gRacHorTempLastClickLR = new string[gNoofRacingHorse+1];
	public static int[] gRacComputerDefaultHitLR = new int[gNoofRacingHorse+1];
	
	// end running variable

	// user variable
	public static bool[] gRacComputerControl = new bool[gNoofRacingHorse+1] ;
	/// <summary>
	/// The user arrays all have the same 7-slot length, so a single index reaches the matching
	/// entry in every one of them.
	/// </summary>
	public static long[] gRacUserID = new long[gNoofRacingHorse+1] ;
	public static string[] gRacUserName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacUserChiName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacUserEngName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacUserJPName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacUserLOCDesc1 = new string[gNoofRacingHorse+1] ;
	public static int[] gRacUserJockeyLevel = new int[gNoofRacingHorse+1] ;
	public static long[] gRacUserJockeyID = new long[gNoofRacingHorse+1] ;
	public static string[] gRacUserJockeyName = new string[gNoofRacingHorse+1] ;
	public static int[] gRacUserJockeyGrade = new int[gNoofRacingHorse+1] ;
	public static long[] gRacUserJockeyPer = new long[gNoofRacingHorse+1] ;
	public static long[] gRacUserG1 = new long[gNoofRacingHorse+1] ;
	public static string[] gRacUserAction = new string[gNoofRacingHorse+1] ;
	public static string[] gRacUserActionPrev = new string[gNoofRacingHorse+1] ;
	public static string[] gRacUserActionClick = new string[gNoofRacingHorse+1] ;
	public static int[] gRacUserActionLRClick = new int[gNoofRacingHorse+1] ;
	public static float[] gRacUserActionClickFlag = new float[gNoofRacingHorse+1] ;
	public static int[] gRacUserActionStopLR = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserImagePrev = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserImageNext = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserLeftImageCount = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserNoofLostG1 = new int[gNoofRacingHorse+1] ;
	// end user variable

	// horse variable
	public static long[] gRacHORID = new long[gNoofRacingHorse+1] ;
	/// <summary>
	/// The horse arrays share that 7-slot length; with gNoofRacingHorse at 6, using index 7 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string[] gRacHORName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORChiName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHOREngName = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORJPName = new string[gNoofRacingHorse+1] ;
	public static int[] gRacHORClass = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORPoint = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORWT = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORRunningMethod = new int[gNoofRacingHorse+1] ;
	public static string[] gRacHORBRunningMethod = new string[gNoofRacingHorse+1] ;
	public static int[] gRacHORRMPos = new int[gNoofRacingHorse+1] ;
	public static float[] gRacHORDistance = new float[gNoofRacingHorse+1] ;
	public static int[] gRacHORMinDistance = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORMaxDistance = new int[gNoofRacingHorse+1] ;
	public static string[] gRacHORLocation = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORGoodGreenDistance = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORGoodDirtDistance = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORGoodRaceNo = new string[gNoofRacingHorse+1] ;
	public static int[] gRacHORGreen = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORDirt = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORRain = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORHR = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORHA = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORHB = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORHC = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORHD = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORHair = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORAction = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORMaterial = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORCondition = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORSweat = new int[gNoofRacingHorse+1] ;
	public static string[] gRacHORSweat1 = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORSweat2 = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORSweat3 = new string[gNoofRacingHorse+1] ;
	public static int[] gRacHORHead = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORLeg = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORCommentGroup = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORCommentNo = new int[gNoofRacingHorse+1] ;
	public static int[] gRacPrediction = new int[gNoofRacingHorse+1] ;
	public static long[] gRacHORLastRaceCount = new long[gNoofRacingHorse+1] ;
	public static int[] gRacHORLastRaceNo = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserCap = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserBody = new int[gNoofRacingHorse+1] ;
	public static int[] gRacUserSleeve = new int[gNoofRacingHorse+1] ;
	/// <summary>
	/// Max speed and top power each have three parallel arrays, one unprefixed and one each with
	/// the B and Add prefixes; nothing in this class links their values.
	/// </summary>
	public static int[] gRacHORMaxSpeed = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORBMaxSpeed = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORAddMaxSpeed = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTopPower = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORBTopPower = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORAddTopPower = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORAge = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORStarting = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORControl = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTurnRound = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORBoomLR = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORAcceptHit = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORLegend = new int[gNoofRacingHorse+1] ;
	public static string[] gRacHORSex = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORPeriod = new string[gNoofRacingHorse+1] ;
	public static int[] gRacHORWeight = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORBWeight1 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORBWeight2 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTrain1 = new int[gNoofRacingHorse+1] ;
	/// <summary>
	/// The training counts are long, while the other training and race counters here are int.
	/// </summary>
	public static long[] gRacHORNoofTrain1 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacHORNoofTrain2 = new long[gNoofRacingHorse+1] ;
	public static int[] gRacHORAllowTrain = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORBAllowTrain = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORNoofRace = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORNoofAPoint = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORIntRace = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORG1 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORG2 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORG3 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORClass1 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORFirst = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORSecond = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORThird = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORFourth = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORLost = new int[gNoofRacingHorse+1] ;
	public static long[] gRacHORFatherID = new long[gNoofRacingHorse+1] ;
	public static string[] gRacHORFather = new string[gNoofRacingHorse+1] ;
	public static long[] gRacHORMotherID = new long[gNoofRacingHorse+1] ;
	public static string[] gRacHORMother = new string[gNoofRacingHorse+1] ;
	public static string[] gRacHORResultList = new string[gNoofRacingHorse+1] ;
	public static int[] gRacHORStatus = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTip1 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTip2 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTip3 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacHORTip4 = new int[gNoofRacingHorse+1] ;
	// end horse variable
	
	// report variable
	public static int[] gRacRunQFNo = new int[3] ; 
	/// <summary>
	/// These three report arrays share an index from 0 to 2, and the payout is held as double.
	/// </summary>
	public static int[] gRacRunQSNo = new int[3] ; 
	public static double[] gRacRunQPay = new double[3] ; 
	/// <summary>
	/// Click-stop values are kept per horse as long.
	/// </summary>
	public static long[] gRacRunClickStop = new long[gNoofRacingHorse+1];
	
	public static float[] gRacHORWinDistance = new float[gNoofRacingHorse+1] ;
	
	// computer winner
	public static float[] gRacRunAIWinnerStart = new float[gNoofRacingHorse+1] ;
	/// <summary>
	/// In the AI winner arrays, the start and distance values are float and the winner is int, all
	/// on the same horse index.
	/// </summary>
	public static int[] gRacRunAIWinner = new int[gNoofRacingHorse + 1];
	public static float[] gRacRunAIWinnerDis = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAIWinnerTempDis = new float[gNoofRacingHorse+1] ;
	// end report variable
	
	// merging testing
	public static int gCurSelHORNo ;
	public static bool gMainViewOpen ;
	/// <summary>
	/// Elapsed time and frame rate are floats that start at 0.
	/// </summary>
	public static float gTimeElapsed ;
	public static float gFPS ;
	public static int gTempSendDataTime ;
	public static float gJoyProInterval ;
	public static bool lSendAction ;
	public static int gRecActionTime ;
	
	/// <summary>
	/// Credits are held as long, so a balance above about 2.1 billion still fits.
	/// </summary>
	public static long gCredits ;
	
	public static bool gFinishWait18  ;
	/// <summary>
	/// Each wait flag is paired with its own float count; they start as false and 0.
	/// </summary>
	public static float gFinishWait18Count  ;
	
	public static bool gFinishWait3  ;
	public static float gFinishWait3Count ;
	
	public static int gViewerMode;
	// end merging testing
	
	public static int lTempVolume ;
	public static int lTempPen ;
	
	/// <summary>
	/// One flag per horse slot; every flag starts false.
	/// </summary>
	public static bool[] gHorseAnimationFirstTime = new bool[gNoofRacingHorse+1] ;
	// race replay last time
	public static int[] gTHNo = new int[108] ;
	/// <summary>
	/// The replay horse table has 108 entries, independent of the racing-horse count, and one index
	/// reaches the same row in every gTH array.
	/// </summary>
	public static string[] gTHEngName = new string[108] ;
	public static string[] gTHChiName = new string[108] ;
	public static string[] gTHJPName = new string[108] ;
	
	public static int[] gTHHR = new int[108] ;
	public static int[] gTHHair = new int[108] ;
	public static int[] gTHMaxDistance = new int[108] ;
	public static int[] gTHMinDistance = new int[108] ;
	public static string[] gTHRunningMethod = new string[108] ;
	public static int[] gTHSpeed = new int[108] ;
	public static int[] gTHPower = new int[108] ;
	public static int[] gTHGreen = new int[108] ;
	public static int[] gTHDirt = new int[108] ;
	public static int[] gTHRain = new int[108] ;
	public static string[] gTHLocation = new string[108] ;
	
	/// <summary>
	/// Temporary speed and power are ints, one per horse slot.
	/// </summary>
	public static int[] gRacTempSpeed = new int[gNoofRacingHorse+1] ;
	public static int[] gRacTempPower = new int[gNoofRacingHorse+1] ;
	
	//replay
	public static string[] gRacReplayTime = new string[7] ;
	/// <summary>
	/// The replay arrays have 7 slots set by a literal. That equals gNoofRacingHorse+1 only while
	/// the count stays at 6, so raising the count would leave these arrays shorter than the
	/// per-horse arrays.
	/// </summary>
	public static string[] gRacReplayHorStr = new string[7] ;
	public static string[] gRacReplayVerStr = new string[7] ;
	public static string[] gRacReplayImageNoStr = new string[7] ;
	public static string[] gRacReplayCurSpeedStr = new string[7] ;
	public static string[] gRacReplayMaxSpeedStr = new string[7] ;
	public static string[] gRacReplayWind = new string[7] ;
	/// <summary>
	/// Replay times are long, like the per-horse run times below.
	/// </summary>
	public static long[] gRacTime = new long[7] ;

	// end race replay last time

	public static int gScreenShowPrev ;			
	public static int gScreenShow ;
	// 0- 3D 1 - Money
	public static int lRegNo ;
	public static int lHORNo ;
	
	/// <summary>
	/// The version string is null until it is assigned.
	/// </summary>
	public static string gVersion ;

	// jockey
	public static string[] gJKChiName = new string[70] ;
	/// <summary>
	/// Each jockey table has 70 entries, and the five arrays are indexed in parallel.
	/// </summary>
	public static string[] gJKEngName = new string[70] ;
	public static string[] gJKJPName = new string[70] ;
	public static int[] gJKLevel = new int[70] ;
	public static string[] gJKLocation = new string[70] ;
	//end jockey
	
	public static GameObject[] gRunHorse = new GameObject[gNoofRacingHorse+1];
	/// <summary>
	/// Horse and jockey object slots start as null, so a slot must be given a GameObject before any
	/// member is used on it, or a NullReferenceException follows.
	/// </summary>
	public static GameObject[] gRunJockey = new GameObject[gNoofRacingHorse+1];
	
	public static int[] gRacRunStandNo = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunImageNo = new int[gNoofRacingHorse+1] ;
	public static float[] gRacRunHor = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunVer = new float[gNoofRacingHorse+1] ;
	/// <summary>
	/// Positions are stored as float, while the sorted horizontal and vertical order below is held
	/// as int.
	/// </summary>
	public static float[] gRacRunActualHor = new float[gNoofRacingHorse+1] ;
	public static int[] gRacRunSortHor = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunSortVer = new int[gNoofRacingHorse+1] ;
	public static bool[] gRacRunFinish = new bool[gNoofRacingHorse+1] ; //flag means downto visible
	public static int[] gRacRunResult = new int[gNoofRacingHorse+1] ;
	public static long[] gRacRunTime = new long[gNoofRacingHorse+1] ;
	/// <summary>
	/// The six split times per horse are separate long arrays rather than one two-dimensional
	/// array, so code that steps through the splits has to name each array.
	/// </summary>
	public static long[] gRacRunTime1 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunTime2 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunTime3 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunTime4 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunTime5 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunTime6 = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunLast100Speed = new long[gNoofRacingHorse+1] ;
	public static float[] gRacRunLastHor = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunLastVer = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunLastSpeed = new float[gNoofRacingHorse+1] ;
	public static long[] gRacRunNetworkCount = new long[gNoofRacingHorse+1] ;
	public static float[] gRacRunTempHor = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunTempVer = new float[gNoofRacingHorse+1] ;
	public static int[] gRacRunTempResult = new int[gNoofRacingHorse+1] ;
	public static long[] gRacRunTempDiffTime = new long[gNoofRacingHorse+1] ;
	public static long[] gRacRunTempActTime = new long[gNoofRacingHorse+1] ;
	public static float[] gRacRunCurSpeed = new float[gNoofRacingHorse+1] ;
	
	// remind speed
	public static int gRacRunCount = 10 ; // count to return near 0 from max / min
	/// <summary>
	/// The speed, left and right remind groups each keep a value, a flag and a mod per horse; the
	/// count is int and the other remind values are float.
	/// </summary>
	public static int[] gRacRunRemindCount = new int[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindSpeed = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindSpeedFlag = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindSpeedMod = new float[gNoofRacingHorse+1] ;
	
	// remind left
	public static float[] gRacRunRemindLeft = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindLeftFlag = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindLeftMod = new float[gNoofRacingHorse+1] ;
	
	// remind right
	public static float[] gRacRunRemindRight = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindRightFlag = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindRightMod = new float[gNoofRacingHorse+1] ;
	
	/// <summary>
	/// The three Next arrays hold one float per horse for the front, left and right directions.
	/// </summary>
	public static float[] gRacRunRemindFrontNext = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindLeftNext = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunRemindRightNext = new float[gNoofRacingHorse+1] ;

	
	public static float[] gRacRunCurMaxSpeed = new float[gNoofRacingHorse+1] ;
	public static float[] gRacHORMaxPower = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunCurPower = new float[gNoofRacingHorse+1] ;
	/// <summary>
	/// Top added speed is int, while the other power and speed values in this block are float.
	/// </summary>
	public static int[] gRacRunTopAddSpeed = new int[gNoofRacingHorse+1] ;
	public static float[] gRacRunTopPower = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunCurTopPower = new float[gNoofRacingHorse+1] ;

	public static int[] gRacRunImageCount = new int[gNoofRacingHorse+1] ;
	public static string[] gRacRunImageStr = new string[gNoofRacingHorse+1] ;
	
	/// <summary>
	/// Gate delay and its stored counterpart are parallel int arrays, next to the left, right and
	/// total boom counts.
	/// </summary>
	public static int[] gRacRunGateDelate = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunStoreGateDelate = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunLeftBoom = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunRightBoom = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunNoofBoom = new int[gNoofRacingHorse+1] ;

	
	/// <summary>
	/// Average speed and position each use six numbered arrays rather than an array of arrays. The
	/// current part is held as an int per horse, so code that picks a part must map the numbers 1
	/// to 6 onto these separate names.
	/// </summary>
	public static int[] gRacRunAvgSpeedCurPart = new int[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedCount = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedFast1 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeed1 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedFast2 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeed2 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedFast3 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeed3 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedFast4 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeed4 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedFast5 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeed5 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeedFast6 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgSpeed6 = new float[gNoofRacingHorse+1] ;
	
	public static float[] gRacRunAvgPos1 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgPos2 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgPos3 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgPos4 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgPos5 = new float[gNoofRacingHorse+1] ;
	public static float[] gRacRunAvgPos6 = new float[gNoofRacingHorse+1] ;
	
	public static int[] gRacRunWind = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunSpeedStatus1 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunSpeedStatus2 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunSpeedStatus3 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunSpeedStatus4 = new int[gNoofRacingHorse+1] ;
	public static int[] gRacRunSpeedStatus5 = new int[gNoofRacingHorse+1] ;
	public static float[] gRacRunVerPos = new float[gNoofRacingHorse+1] ;
	public static int[] gRacRunNoofStop = new int[gNoofRacingHorse+1] ;
	/// <summary>
	/// Win distance is held as long and win pay as double, one of each per horse.
	/// </summary>
	public static long[] gRacRunWinDistance = new long[gNoofRacingHorse+1] ;
	public static double[] gRacRunWinPay = new double[gNoofRacingHorse+1] ;
	
	/// <summary>
	/// The running-method adjustments are float except for push and pull, which is int.
	/// </summary>
	public static float[] gRacHorRunningMethodAdj1 = new float[gNoofRacingHorse + 1];
	public static float[] gRacHorRunningMethodAdj2 = new float[gNoofRacingHorse + 1];
	public static int[] gRacHorRunningMethodPushPull = new int[gNoofRacingHorse + 1];
	public static float[] gRacHorRunningMethodAdj3 = new float[gNoofRacingHorse + 1];
	public static float[] gRacHorRunningMethodLeftMove = new float[gNoofRacingHorse + 1];
	public static float[] gRacHorRunningMethodAdj4 = new float[gNoofRacingHorse + 1];
	public static float[] gRacHorRunningMethodAdjHit = new float[gNoofRacingHorse + 1];


	
	public static GameObject[] gRunHorseRenderer = new GameObject[gNoofRacingHorse+1];
	public static GameObject[] gRunJockeyRenderer = new GameObject[gNoofRacingHorse+1];
	
	/// <summary>
	/// The action name tables hold 12 horse strings and 18 jockey strings. The per-horse action
	/// numbers below are ints, and when they are used to index these tables they must stay below
	/// those counts.
	/// </summary>
	public static string[] gRunHorseAction = new string[12];
	public static string[] gRunJockeyAction = new string[18];
	public static int[] gRacRunHorseActionNo = new int[gNoofRacingHorse+1];
	public static int[] gRacRunJockeyActionNo = new int[gNoofRacingHorse+1];
	public static int[] gRacRunHorseLastActionNo = new int[gNoofRacingHorse+1];
	public static int[] gRacRunJockeyLastActionNo = new int[gNoofRacingHorse+1];
	
	/// <summary>
	/// gSep and gInd are single-character strings. gEnc and gUTF8 are the same two characters in
	/// opposite order, so a check has to match the exact order to tell them apart.
	/// </summary>
	public static string gSep = "~" ;
	public static string gInd = "|" ;
	public static string gEnc = "[{";
	public static string gUTF8 = "{[" ;
	/// <summary>
	/// This is a .NET custom numeric format with group separators and at least one digit, so
	/// 1234567 formats as 1,234,567, 0 formats as 0, and 12.6 rounds to 13. The separator character
	/// follows the current culture.
	/// </summary>
	public static string gFormatAmount = "###,###,###,##0";
	
	// avoid same shirt
	public static int gMaxShirt = 50; // per set
	/// <summary>
	/// Holds two strings, both null until set.
	/// </summary>
	public static string[] gGDArr = new string[2];


	//all camera
	public static Camera gMainCamera;
	/// <summary>
	/// Position, rotation and look-at are Vector3 structs, so they start at (0,0,0) rather than
	/// null, while the camera and the GameObject references start as null.
	/// </summary>
	public static Vector3 gMainCamPos;
	public static Vector3 gMainCamRot;
	public static Vector3 gMainCamLookAt;
	public static GameObject gMainLookAtObject;
	public static GameObject gGateObject;
	public static GameObject gTV5Object;
	public static GameObject gTV6Object;
	/// <summary>
	/// The gate flag starts false.
	/// </summary>
	public static bool gGateOpen;
	//end all camera

	public static bool gFirstLoad;
	public static string gRacStartTime;
	/// <summary>
	/// Each of the right, left and front groups pairs an int horse number with an int count of
	/// horses, and all six start at 0.
	/// </summary>
	public static int gCRHRetHorseNo;
	public static int gCRHNoofRightHorse;
	public static int gCLHRetHorseNo;
	public static int gCLHNoofLeftHorse;
	public static int gCFHRetHorseNo;
	public static int gCFHNoofFrontHorse;

	#endregion

} // end class
