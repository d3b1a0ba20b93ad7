using System;
using UnityEngine;

/// <summary>
/// The class declares no fields of its own; every method is static and reads and writes race state
/// in RunV, so none of them needs an instance even though the class derives from MonoBehaviour.
/// </summary>
public class RunF : MonoBehaviour {
	/// <summary>
	/// Parses the built-in horse and jockey records into the RunV name and attribute arrays,
	/// starting at slot 1. Each record is consumed one field at a time with PubF.getData on
	/// RunV.gSep: the code takes gGDArr[0] as the leading field and writes gGDArr[1] back into the
	/// record, so the next call reads the next field. The literals therefore have to use the same
	/// delimiter as RunV.gSep, and the fields must stay in the order the loops expect.
	/// </summary>
	public static void  getHorseJockeyInfo (){
		// Sized 108 so that slots 1 to 107 hold records; slot 0 stays null and is never parsed
		// because both loops start at 1.
		string[] THTemp = new string[108];
		// Slots 1 to 69 are filled; the jockey loop reads up to gJKChiName.Length-1, so that array
		// should have no more than 70 entries.
		string[] JKTemp = new string[71];
		int Cno;
		
		// Fields in order go to gTHChiName, gTHEngName, gTHJPName, an F/M field that is skipped,
		// gTHSpeed, gTHPower, gTHMinDistance, gTHMaxDistance, a skipped field, gTHGreen, gTHDirt,
		// gTHRain, gTHRunningMethod, gTHHR, gTHHair and gTHLocation.
		THTemp[1]="美雅~Missqueue~ミスク~F~987~357~1200~2000~14~0~3~3~12~8~3~FRA~";
		THTemp[2]="直布羅山~Lock of Gibratar~ロックオブジブラタ~M~986~363~1200~1800~14~0~3~2~123~9~3~IRE~";
		THTemp[3]="勇舞~Dancing Brief~ダンシングブリーヴ~M~988~353~1600~2400~14~0~2~3~34~6~3~GB~";
		THTemp[4]="好利時~Horlacks~ホーレックス~F~987~349~1600~2400~14~0~1~1~12~11~6~NZD~";
		THTemp[5]="皇帝象徵~Symbolic Rodolf~シンボリロドルフ~M~987~342~2000~2400~13~0~1~2~12~6~3~JPN~";
		THTemp[6]="大震撼~Keep Impact~キープインパクト~M~987~346~2000~2400~14~0~2~2~34~6~3~JPN~";
		THTemp[7]="特別週~Special Weak~スペシャルウィク~M~986~360~1600~2400~14~0~2~1~34~9~3~JPN~";
		THTemp[8]="成田拜仁~Narita Brain~ナリタブレイン~M~987~349~1600~2400~14~0~3~2~23~5~3~JPN~";
		THTemp[9]="小栗帽~Oguli Gap~オグリギャップ~M~985~363~1400~2400~14~0~1~1~12~11~3~JPN~";
		THTemp[10]="大樹快車~Taxi Shuttle~タクシーシャトル~M~987~353~1200~1600~14~0~3~2~12~2~1~JPN~";
		THTemp[11]="好歌劇~T.M. Opener O~テイエムオープンナオー~M~986~357~2000~2400~15~0~2~2~34~2~5~JPN~";
		THTemp[12]="東海帝皇~Tokyo Teio~トウカイテイオー~M~987~338~1800~2400~12~0~1~2~34~6~3~JPN~";
		THTemp[13]="無聲鈴鹿~Science Suzuka~サイエンススズカ~M~986~353~1800~2400~14~0~2~2~12~9~4~JPN~";
		THTemp[14]="神鷹~El Condor Plaza~エルコンドルプラザ~M~986~353~1600~2400~14~0~3~3~12~4~3~JPN~";
		THTemp[15]="氣糟~Air Glove~エアグローブ~F~986~363~1600~2400~14~0~1~2~23~7~3~JPN~";
		THTemp[16]="愛麗世界~Anges War~アンガスウォー~M~986~357~1000~1400~14~0~4~2~234~7~3~JPN~";
		THTemp[17]="多旺達~Durundal~デュラーンダル~M~986~353~1200~1600~14~0~2~2~34~2~5~JPN~";
		THTemp[18]="週日寧靜~Sunday Science~サンデーサイエンス~M~987~349~1800~2400~15~0~4~1~234~5~3~USA~";
		THTemp[19]="秘書處~Secretaries~セクレタリアス~M~987~357~1600~2400~15~0~4~2~123~8~5~USA~";
		THTemp[20]="西雅圖旋風~Seattle Sleep~シアトルスリープ~M~987~353~1600~2400~15~0~4~2~123~10~3~USA~";
		THTemp[21]="北地舞人~Southern Dancer~サザンダンサー~M~988~353~1600~2400~15~0~3~3~1234~9~3~CAN~";
		THTemp[22]="雪茄~Zigar~ジガー~M~987~353~1400~2000~15~-1~4~2~12~3~4~USA~";
		THTemp[23]="精彩競投~Spectacular Bird~スペクタキュラーバード~M~987~349~1200~2000~15~0~4~2~12~12~6~USA~";
		THTemp[24]="淑女秘密~Baby's Secret~ベイビズシークレット~F~987~357~1400~2000~15~0~4~2~12~12~3~USA~";
		THTemp[25]="先走~Foreign~フォーレン~M~986~363~1200~2400~15~0~4~2~1234~7~3~USA~";
		THTemp[26]="麥昆~Mejiro McQuean~メジロマックイアン~M~986~371~2000~2400~15~0~1~1~34~11~3~JPN~";
		THTemp[27]="賞月~Admire Soon~アドマイヤスーン~M~987~349~1800~2400~14~0~2~1~34~7~3~JPN~";
		THTemp[28]="吹波糖~Bubble Guy Follow~バブルガイフォロー~M~987~342~1600~2000~14~0~2~2~23~6~3~JPN~";
		THTemp[29]="迷人景致~Buena Vistor~ブエナビジター~F~987~349~1600~2400~14~0~2~2~34~7~3~JPN~";
		THTemp[30]="伏特加~Vordka~ウオッドカ~F~987~346~1600~2400~14~0~1~2~23~7~3~JPN~";
		THTemp[31]="白口罩~White Puzzle~ホワイトパズル~M~985~371~1800~2400~14~0~2~3~23~6~2~JPN~";
		THTemp[32]="第一紅寶~Daiichi Rugby~ダイイチラグビー~F~987~339~1200~2000~14~0~2~2~34~5~3~JPN~";
		THTemp[33]="真心呼喚~Hard Cry~ハードクライ~M~986~349~1800~2400~14~0~2~2~34~7~3~JPN~";
		THTemp[34]="信雅達~Zennyatta~ゼンニヤッタ~F~987~360~1600~2400~15~-1~4~2~1234~5~2~USA~";
		THTemp[35]="機靈駿馬~Curling~カーリング~M~987~357~1800~2400~14~-1~4~1~23~10~5~USA~";
		THTemp[36]="戲劇性~Threadical~スレッディカル~M~987~353~1600~2400~15~0~3~3~23~6~2~USA~";
		THTemp[37]="攻擊手~Invisor~インヴァイサー~M~987~349~1600~2000~14~-1~4~2~12~9~2~USA~";
		THTemp[38]="印安象徵~A.P. Indie~エーピーインディー~M~987~357~1800~2400~14~0~4~2~23~3~3~USA~";
		THTemp[39]="風暴鳥~Strong Bird~ストロングバード~M~987~353~1200~1800~15~0~4~2~123~7~3~USA~";
		THTemp[40]="海都之星~See The Stars~シーザスターズ~M~988~349~1600~2400~14~0~3~2~23~7~3~IRE~";
		THTemp[41]="談唱劇~Singspied~シングスパィード~M~986~371~1800~2400~15~0~3~3~34~6~2~IRE~";
		THTemp[42]="臨泰來~Lamttarra~ラムタッラ~M~986~371~1800~2400~13~0~2~3~34~8~1~GB~";
		THTemp[43]="傲家聲~Alkassed~アルカセッド~M~986~360~2000~2400~14~0~3~2~12~9~3~GB~";
		THTemp[44]="沙坊力~Zafonlic~ザフォリック~M~987~353~1000~1600~14~0~3~2~12~6~2~FRA~";
		THTemp[45]="金剛威~Goldivoka~ゴルディヴォカ~F~987~349~1400~2000~14~0~3~2~34~9~2~IRE~";
		THTemp[46]="灌木叢~High Chapel~ハイチャペル~M~986~371~1600~2400~14~0~2~3~23~7~3~IRE~";
		THTemp[47]="颱風翠絲~Tycoon Tracy~タイクーントレイシー~F~987~342~1200~2000~15~0~2~1~234~7~3~AUS~";
		THTemp[48]="熱爆丹駒~Pop Danish~ポップデイニッシュ~F~986~353~1000~1600~14~0~2~1~12~7~3~AUS~";
		THTemp[49]="兼併目標~Takeoff Target~テイクオブターゲット~M~987~339~1000~1400~15~0~2~2~12~6~3~AUS~";
		THTemp[50]="白金礦~Lonhor~ロンホ~M~987~342~1200~2000~14~0~2~1~34~5~3~AUS~";
		THTemp[51]="祿怡~Silver Lining~シルバーライニング~M~986~357~1800~2000~13~0~2~2~234~11~6~HK~";
		THTemp[52]="奪錦~Top Gain~トップゲイン~M~982~364~1600~2400~13~0~2~2~12~8~4~HK~";
		THTemp[53]="足球~Football~フットボール~M~984~361~1800~2000~14~0~1~1~12~4~3~HK~";
		THTemp[54]="同德~Co-Tack~コータック~M~986~360~1600~2000~14~0~3~3~1234~8~3~HK~";
		THTemp[55]="通靈~Mystic~Mystic~M~983~356~1000~1400~13~0~3~3~23~10~4~HK~";
		THTemp[56]="你知幾時~Yuno When~ユーノーホウェン~M~983~369~1400~1800~12~0~2~3~12~5~3~HK~";
		THTemp[57]="飛躍舞士~Flying Dancer~フライングダンサー~M~984~364~1600~1800~13~0~2~3~12~9~2~HK~";
		THTemp[58]="鑽中寶~Top Grade~Top Grade~M~983~367~1600~1800~14~0~2~3~12~8~4~HK~";
		THTemp[59]="及時而出~Quicken Away~クイックンアウェイ~M~985~371~1200~1800~14~0~3~3~12~12~6~HK~";
		THTemp[60]="翠河~River Verdon~リヴァーヴァードン~M~987~342~1600~2400~14~0~2~2~34~6~3~HK~";
		THTemp[61]="喜蓮之星~Helene Star~ヘレンスター~M~984~364~1000~1800~13~0~2~2~12~4~3~HK~";
		THTemp[62]="有性格~Makarpura Star~マカープラスター~M~985~363~1800~2400~14~0~1~2~23~9~4~HK~";
		THTemp[63]="活力先生~Mr Vitality~ミスターヴァイタリティー~M~987~357~1000~1600~14~0~1~2~12~9~2~HK~";
		THTemp[64]="百勝威~Privilege~プリヴィリッジ~M~984~371~1800~2400~15~0~2~2~12~4~2~HK~";
		THTemp[65]="奔騰~Oriental Express~オリエンタルエクスプレス~M~985~367~1000~2400~14~0~2~2~1234~4~3~HK~";
		THTemp[66]="原居民~Indigenous~インディジェナス~M~986~360~1600~2400~15~0~2~2~34~4~3~HK~";
		THTemp[67]="靚蝦王~Fairy King Prawn~フェアリーキングプローン~M~987~349~1000~1600~14~0~2~1~34~9~3~HK~";
		THTemp[68]="電子麒麟~Electronic Unicorn~エレクトロニックユニコーン~M~987~349~1200~1600~14~0~2~2~34~5~3~HK~";
		THTemp[69]="喜勁寶~Grand Delight~グランドディライト~M~985~349~1000~1600~14~0~1~2~23~6~3~HK~";
		THTemp[70]="精英大師~Silent Witness~サイレントウィットネス~M~988~346~1000~1600~15~0~2~2~12~6~3~HK~";
		THTemp[71]="牛精福星~Bullish Luck~ブリッシュラック~M~987~349~1600~2000~15~0~1~1~34~2~3~HK~";
		THTemp[72]="爪皇凌雨~Vengeance of Rain~ヴェンジャンスオブレイン~M~986~355~1600~2400~14~0~1~1~23~4~3~HK~";
		THTemp[73]="好爸爸~Good Ba Ba~グッドババ~M~987~353~1400~2000~15~0~2~1~34~6~3~HK~";
		THTemp[74]="爆冷~Viva Pataca~ビバパタカ~M~986~360~1600~2400~14~0~2~3~34~3~3~HK~";
		THTemp[75]="蓮華生輝~Scared Kingdom~セイクリッドキングダム~M~988~338~1000~1600~14~0~2~1~34~6~3~HK~";
		THTemp[76]="好望角~Cape of Good Hope~ケープオブグッドホープ~M~983~361~1000~1200~14~0~2~3~23~8~1~HK~";
		THTemp[77]="閒話一句~Collection~コレクション~M~986~353~1800~2400~14~0~1~1~34~8~3~HK~";
		THTemp[78]="好利威~Armada~アルマダ~M~983~358~1400~1600~14~0~1~2~2~7~3~HK~";
		THTemp[79]="締造美麗~Beauty Flash~ビューティフラッシュ~M~984~353~1400~1800~14~0~1~1~12~2~5~HK~";
		THTemp[80]="極奇妙~Ultra Fantasy~ウルトラファンタジー~M~984~330~1000~1400~14~0~1~0~12~6~2~HK~";
		THTemp[81]="更歡笑~All Thrills Too~オールスリルズトゥー~M~985~330~1000~1600~14~0~1~1~12~8~4~HK~";
		THTemp[82]="奧運精神~Olympic Express~オリンピックエクスプレス~M~983~363~1600~2000~14~0~2~3~2~5~3~HK~";
		THTemp[83]="計得精彩~Precision~プレシジョン~M~985~346~1600~2400~14~0~2~1~34~11~6~HK~";
		THTemp[84]="幸運馬主~Lucky Owners~ラッキーオーナーズ~M~985~353~1600~2400~14~0~1~1~12~9~3~HK~";
		THTemp[85]="電光火力~Natural Blitz~ナチュラルブリッツ~M~986~310~1000~1200~12~0~2~1~1~10~3~HK~";
		THTemp[86]="騏綵~Absolute Champion~アブソリュートチャンピオン~M~985~338~1000~1200~13~0~2~1~23~7~3~HK~";
		THTemp[87]="綠色駿威~Green Birdie~グリーンバーディー~M~984~353~1200~1800~13~0~1~2~34~8~3~HK~";
		THTemp[88]="時尚風采~Joy and Fun~ジョイアンドファン~M~984~344~1400~1600~13~0~1~0~3~8~3~HK~";
		THTemp[89]="步步穩~Able One~エイブルワン~M~984~357~1400~1600~12~0~2~2~12~3~3~HK~";
		THTemp[90]="金德寶~Sweet Sanette~スウィートサネット~F~985~325~1000~1400~13~0~1~0~1~4~3~HK~";
		THTemp[91]="天久~Lucky Nine~ラッキーナイン~M~985~346~1000~1800~14~0~3~2~23~6~3~HK~";
		THTemp[92]="勝威旺~Elegant Fashion~エレガントファッション~F~986~343~1600~2400~14~0~1~1~23~8~1~HK~";
		THTemp[93]="俊歡騰~Floral Pegasus~フローラルペガサス~M~985~353~1200~2000~14~0~3~1~12~8~4~HK~";
		THTemp[94]="告魯夫~Johan Cruyff~ヨハンクライフ~M~986~353~1600~2000~13~0~2~2~23~4~3~HK~";
		THTemp[95]="飛快龍~Faveloon~フェイヴルーン~M~986~342~1000~1400~14~0~1~2~23~9~3~AUS~";
		THTemp[96]="日平線~Sunnine~サンナイン~F~986~369~1200~2000~15~0~1~2~1~9~5~NZD~";
		THTemp[97]="廸諾醫生~Doctor Dinner~ドクターディナー~M~987~342~2000~2400~14~0~2~3~34~2~2~FRA~";
		THTemp[98]="雞尾酒~Jin and Tomic~ジンアンドトミック~M~987~353~1600~2000~15~0~2~2~34~2~2~FRA~";
		THTemp[99]="萬千景象~Wilson d'Etat~ウィションデタ~M~987~353~2000~2400~14~0~2~3~34~6~3~FRA~";
		THTemp[100]="嘉比奧~Angel Gabriel~エンジェルガブリエル~M~986~357~2000~2400~13~0~2~3~23~11~6~FRA~";
		THTemp[101]="愛麗數碼~Anges Digital~アンガスデジタル~M~986~349~1400~2000~13~0~3~3~23~2~4~JPN~";
		THTemp[102]="榮進寶蹄~Eishin Presson~エイシンプレション~M~987~349~1600~2000~13~0~1~1~34~4~3~JPN~";
		THTemp[103]="三連冠~Hat Tick~ハットチック~M~987~333~1600~2400~13~0~2~2~34~5~3~JPN~";
		THTemp[104]="黃金旅程~Stay Goal~ステイゴール~M~986~360~2000~2400~13~0~3~2~23~7~3~JPN~";
		THTemp[105]="卡通飛機~J J The Jet Plan~ジェイジェイザジェットプレン~M~986~349~1000~1400~13~0~3~2~23~6~2~SAF~";
		THTemp[106]="技藝精湛~Majesty~マジェスティ ~M~987~357~1800~2400~13~0~1~2~23~9~2~GB~";
		THTemp[107]="飛雪仙蹤~Slow Fairy~スロウフェアリー~F~988~349~1600~2400~13~0~2~2~34~7~3~IRE~";
		// Cno is both the record slot and the horse number stored in gTHNo, so all of horse n's
		// attributes sit at index n of the gTH* arrays.
		Cno=1;
		// The loop bound comes from RunV.gTHNo, so that array must have no more than 108 entries
		// or THTemp is read past its end.
		while (Cno<RunV.gTHNo.Length){
			RunV.gTHNo[Cno]=Cno;
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHChiName[Cno]=RunV.gGDArr[0];
			THTemp[Cno]=RunV.gGDArr[1];
			
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHEngName[Cno]=RunV.gGDArr[0];
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHJPName[Cno]=RunV.gGDArr[0];
			THTemp[Cno]=RunV.gGDArr[1];
			
			// The fourth field (F or M) is read and dropped; getTempHorseInfo later sets sex to M
			// for every table horse.
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			// Numeric fields go through Double.Parse and are then truncated to int; text that
			// Double.Parse rejects throws a FormatException and stops the load.
			RunV.gTHSpeed[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];

			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHPower[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];

			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHMinDistance[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHMaxDistance[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			// The field after the maximum distance is consumed without being stored.
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHGreen[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHDirt[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHRain[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			// The running methods stay a digit string such as "123"; getTempHorseInfo draws one
			// digit from it and CalHorseRacingSpeedTopPower tests membership in it.
			RunV.gTHRunningMethod[Cno]=RunV.gGDArr[0];
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHHR[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHHair[Cno]=(int)(Double.Parse(RunV.gGDArr[0]));
			THTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(THTemp[Cno],RunV.gSep);
			RunV.gTHLocation[Cno]=RunV.gGDArr[0];
			THTemp[Cno]=RunV.gGDArr[1];
			
			Cno++;
		}


		// Jockey records hold four fields, going to gJKChiName, gJKEngName, gJKJPName and
		// gJKLocation in that order.
		JKTemp[1]="柏寶~Brett Prepple~B. プレプル~AUS~";
		JKTemp[2]="萬成~Chris Mance~C. マンセ~AUS~";
		JKTemp[3]="白布朗~Corey Proun~C. プラウン~AUS~";
		JKTemp[4]="岳禮華~Damien Olivia~D. オリピァ~AUS~";
		JKTemp[5]="列高力~Danny Nikovic~D. ニコピック~AUS~";
		JKTemp[6]="白德民~Darren Breedman~D. ブリードマン~AUS~";
		JKTemp[7]="鄧迪~Dwayne Dune~D. ヅーン~AUS~";
		JKTemp[8]="薄奇能~Glen Poss~G. ポス~AUS~";
		JKTemp[9]="查汝誠~Greg Chill~G. チィール~AUS~";
		JKTemp[10]="金仕芬~Steven Ring~S. リング~AUS~";
		JKTemp[11]="潘頓~Zac Punton~Z. プントン~AUS~";
		JKTemp[12]="冼文諾~Manuel Nunis~M. ヌーニス~BRA~";
		JKTemp[13]="李慕華~Christophe Lemoire~C. ルモール~FRA~";
		JKTemp[14]="蘇銘倫~Christophe Soumillian~C. スミリアン~FRA~";
		JKTemp[15]="李格力~Eric Legrex~E. ルゲリ~FRA~";
		JKTemp[16]="冼毅力~Eric Saint-Marten~E. サンマルテン~FRA~";
		JKTemp[17]="巫斯義~Gerald Masse~G. マッセ~FRA~";
		JKTemp[18]="紀仁安~Maxime Guyron~M. ギュイロン~FRA~";
		JKTemp[19]="杜利萊~Olivier Doleuzi~O. ドゥルージ~FRA~";
		JKTemp[20]="柏兆雷~Olivier Paslier~O. パリエ~FRA~";
		JKTemp[21]="文羅~Alan Munno~A. ムンノ~GB~";
		JKTemp[22]="魏德禮~Pat Eddaly~P. エダリー~GB~";
		JKTemp[23]="魯賓遜~Philip Robbinson~P. ロッビンソン~GB~";
		JKTemp[24]="莫雅~Ryan More~R. モーア~GB~";
		JKTemp[25]="薛達祺~Andrasch Starky~A. シュタルキー~GER~";
		JKTemp[26]="薛寶力~Andreas Subovics~A. スボビッチ~GER~";
		JKTemp[27]="黎海榮~Alex H W Lai~H.W. ライ~HK~";
		JKTemp[28]="告東尼~Anthony S. Cruz~A. クルーズ~HK~";
		JKTemp[29]="頼維銘~Eddy W M Lai~W. M. ライ~HK~";
		JKTemp[30]="鄭雨滇~Howard Y T Cheng~Y. T. チェン~HK~";
		JKTemp[31]="蔡明紹~Matthew Chadwick~M. チャドウィック~HK~";
		JKTemp[32]="梁明偉~Way M W Leung~M. W. リョン~HK~";
		JKTemp[33]="史賓沙~Jamie Spancer~J. スパンサー~HK~";
		JKTemp[34]="莫狄~Johnny Murdagh~J. ムルダ~IRE~";
		JKTemp[35]="范義龍~Kieren Fairlon~K. フェアロン~IRE~";
		JKTemp[36]="靳能~Michael Kinlane~M. キレーン~IRE~";
		JKTemp[37]="戴圖理~Frankie Dettroli~F. デットローリ~ITA~";
		JKTemp[38]="杜滿萊~Mirco Demunro~M. デムンロ~ITA~";
		JKTemp[39]="二位洋文~Hirofumi Nii~二位洋文~JPN~";
		JKTemp[40]="加藤浩輝~Hiroki Kato~加藤浩輝~JPN~";
		JKTemp[41]="河原洋~Hiroshi Kawara~河原洋~JPN~";
		JKTemp[42]="安徳勝己~Katsumi Antoku~安徳勝己~JPN~";
		JKTemp[43]="南部克己~Katsumi Nanbu~南部克己~JPN~";
		JKTemp[44]="戶田圭太~Keita Toda~戶田圭太~JPN~";
		JKTemp[45]="角谷晃一~Koichi Kakutani~角谷晃一~JPN~";
		JKTemp[46]="蛯原正義~Masayoshi Ebihara~蛯原正義~JPN~";
		JKTemp[47]="横浜典弘~Norihiro Yokohama~横浜典弘~JPN~";
		JKTemp[48]="和口龍二~Ryuji Waki~和口龍二~JPN~";
		JKTemp[49]="藤原伸二~Shinji Fujiwara~藤原伸二~JPN~";
		JKTemp[50]="菊地隆徳~Takanori Kikuchi~菊地隆徳~JPN~";
		JKTemp[51]="佐野哲三~Tetsuzo Sano~佐野哲三~JPN~";
		JKTemp[52]="岩崎康誠~Yasunari Iwasaki~岩崎康誠~JPN~";
		JKTemp[53]="福田祐一~Yuichi Fukuda~福田祐一~JPN~";
		JKTemp[54]="岡本幸雄~Yukio Okamoto~岡本幸雄~JPN~";
		JKTemp[55]="武田豊~Yutaka Takeda~武田豊~JPN~";
		JKTemp[56]="戴勝~Shane Daye~S. デーイ~NZD~";
		JKTemp[57]="杜鵬志~Anthony Delpitch~A. デルビッチ~SAF~";
		JKTemp[58]="馬安東~Anton Macas~A. マカス~SAF~";
		JKTemp[59]="馬佳善~Basil Markis~B. マーキス~SAF~";
		JKTemp[60]="韋達~Douglas White~D. ホワイト~SAF~";
		JKTemp[61]="高雅志~Felix Coatzee~F. コアツィー~SAF~";
		JKTemp[62]="薛凱文~Kevin Zhea~K. ゼーア~SAF~";
		JKTemp[63]="史卓棟~Piere Strydrom~P. ストライドロム~SAF~";
		JKTemp[64]="霍達~Robert Fredd~R. フレッド~SAF~";
		JKTemp[65]="馬偉昌~Weichong Marwain~W. マーウェン~SAF~";
		JKTemp[66]="史提芬~Gary Stephens~G. スティーフェンス~USA~";
		JKTemp[67]="陶立武~Joe Telamo~J. テラモ~USA~";
		JKTemp[68]="戴崇謀~Kent Desermeaux~K. デゼーモ~USA~";
		JKTemp[69]="伊偉舵~Victor Espiroza~V. エスピローザ~USA~";
		
		Cno=1;
		while (Cno<RunV.gJKChiName.Length){
			RunV.gGDArr=PubF.getData(JKTemp[Cno],RunV.gSep);
			RunV.gJKChiName[Cno]=RunV.gGDArr[0];
			JKTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(JKTemp[Cno],RunV.gSep);
			RunV.gJKEngName[Cno]=RunV.gGDArr[0];
			JKTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(JKTemp[Cno],RunV.gSep);
			RunV.gJKJPName[Cno]=RunV.gGDArr[0];
			JKTemp[Cno]=RunV.gGDArr[1];
			
			RunV.gGDArr=PubF.getData(JKTemp[Cno],RunV.gSep);
			RunV.gJKLocation[Cno]=RunV.gGDArr[0];
			JKTemp[Cno]=RunV.gGDArr[1];
			
			Cno++;
		}
	}
	
	
	/// <summary>
	/// Fills race slots 1 to gNoofRacingHorse with distinct table horses whose distance range
	/// covers gRacDistance, copying their attributes into the gRac* arrays. Needs
	/// getHorseJockeyInfo first. picked has 7 entries, so at most 6 runners fit, and the draw loop
	/// only ends once it has found enough distinct eligible horses, so at least gNoofRacingHorse
	/// horses must qualify. With none qualifying, the integer modulo by spareHorse throws a
	/// DivideByZeroException.
	/// </summary>
	public static void  getTempHorseInfo (){
		int i;
		int[] picked=new int[7];
		int spareHorse=0;
		int draw=0;
		int HTpos;
		bool found;
		int tempNo;
		int[] randomHT=new int[108];
		int j;
		int k;
		
		
		j=0;
		// Compacts the eligible horse numbers into randomHT[1..j]; for example, at gRacDistance
		// 1600 a horse with range 1200–2000 qualifies and one with 1000–1400 does not.
		for (k=1; k<RunV.gTHNo.Length; k++){
			if ((RunV.gRacDistance>=RunV.gTHMinDistance[k]) && (RunV.gRacDistance<=RunV.gTHMaxDistance[k])){
				j++;
				randomHT[j]=k;
			}
		}
		spareHorse=j;
		// Used slots are marked -1; slots past gNoofRacingHorse stay 0 from the array default, and
		// neither value can equal a draw of 1 or more, so the full-length duplicate scan ignores
		// them.
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			picked[i]=-1;
		}
		i=1;
		while (i<=RunV.gNoofRacingHorse){
			// Random.value can return exactly 1.0, so the product is reduced modulo spareHorse to
			// fold that case back onto 0; with 5 eligible horses a value of 1.0 gives 5 % 5 + 1 =
			// 1. The draw is a position in randomHT, not a horse number.
			draw=(int)Mathf.Floor(UnityEngine.Random.value*spareHorse)%spareHorse+1;
			found=true;
			// Rejection sampling: a draw already in picked is discarded and drawn again, so i only
			// advances on a new position.
			for (j=1; j<picked.Length; j++){
				if (picked[j]==draw) {
					found=false;
				}
			}
			if (found==true){
				picked[i]=draw;
				i=i+1;
			}
		}

		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			// picked holds positions in randomHT; tempNo is the table horse number used for every
			// gTH* lookup and for the PlayerPrefs key.
			HTpos=picked[i];
			tempNo=randomHT[HTpos];
			RunV.gRacHORID[i]=tempNo;
			// About one draw in twenty sets a condition of 4 or 5; otherwise the condition is
			// drawn from 1 to 3.
			if (Mathf.Floor(UnityEngine.Random.value*(20))==1) {
				RunV.gRacHORCondition[i]=(int)Mathf.Floor(UnityEngine.Random.value*(2))+4;
			}else{
				RunV.gRacHORCondition[i]=(int)Mathf.Floor(UnityEngine.Random.value*3)+1;
			}
			
			RunV.gRacHOREngName[i]=RunV.gTHEngName[tempNo];
			RunV.gRacHORChiName[i]=RunV.gTHChiName[tempNo];
			RunV.gRacHORJPName[i]=RunV.gTHJPName[tempNo];
			// The display name follows gLang; for a gLang other than 1, 2 or 3 gRacHORName keeps
			// whatever it held before.
			if (RunV.gLang==1) {
				RunV.gRacHORName[i]=RunV.gTHEngName[tempNo];
			}else if (RunV.gLang==2) {
				RunV.gRacHORName[i]=RunV.gTHChiName[tempNo];
			}else if (RunV.gLang==3) {
				RunV.gRacHORName[i]=RunV.gTHJPName[tempNo];
			}
			RunV.gRacHORHR[i]=RunV.gTHHR[tempNo];
			RunV.gRacHORHair[i]=RunV.gTHHair[tempNo];
			// Sex is set to M for every table horse; the F/M field of the record was dropped while
			// parsing.
			RunV.gRacHORSex[i]="M";
			// Base speed and power go into the gRacTemp* arrays; this method does not write
			// gRacHORMaxSpeed or gRacHORTopPower.
			RunV.gRacTempSpeed[i]=RunV.gTHSpeed[tempNo];
			RunV.gRacTempPower[i]=RunV.gTHPower[tempNo];
			RunV.gRacHORGreen[i]=RunV.gTHGreen[tempNo];
			RunV.gRacHORDirt[i]=RunV.gTHDirt[tempNo];
			RunV.gRacHORRain[i]=RunV.gTHRain[tempNo];
			RunV.gRacHORMaxDistance[i]=RunV.gTHMaxDistance[tempNo];
			RunV.gRacHORMinDistance[i]=RunV.gTHMinDistance[tempNo];
			// The whole digit string is kept in gRacHORBRunningMethod, which
			// CalHorseRacingSpeedTopPower tests later, while one digit becomes this race's running
			// method.
			RunV.gRacHORBRunningMethod[i]=RunV.gTHRunningMethod[tempNo];
			// Draws a 1-based position in the digit string and parses the character there; for
			// "234" (length 3) a value of 0.5 gives floor(1.5) % 3 + 1 = 2, so the method is 3.
			RunV.gRacHORRunningMethod[i]=(int)Double.Parse( PubF.Mid(RunV.gTHRunningMethod[tempNo],(int)Mathf.Floor(UnityEngine.Random.value*PubF.Len(RunV.gTHRunningMethod[tempNo]))%PubF.Len(RunV.gTHRunningMethod[tempNo])+1,1));
			RunV.gRacHORLocation[i]=RunV.gTHLocation[tempNo];
			// Past results are read from PlayerPrefs under "R" followed by the table number, e.g.
			// "R75"; a missing key gives an empty string.
			RunV.gRacHORResultList[i]=PlayerPrefs.GetString("R"+tempNo,"");
			// A few table horses get fixed cap, body and sleeve values from 1 to 9 (63, 65 and 82
			// share 7); any other horse leaves these three slots as they were.
			switch (tempNo){
			case 75:
				RunV.gRacUserCap[i]=1;
				RunV.gRacUserBody[i]=1;
				RunV.gRacUserSleeve[i]=1;
				break;
				
			case 94:
				RunV.gRacUserCap[i]=2;
				RunV.gRacUserBody[i]=2;
				RunV.gRacUserSleeve[i]=2;
				break;
				
			case 74:
				RunV.gRacUserCap[i]=3;
				RunV.gRacUserBody[i]=3;
				RunV.gRacUserSleeve[i]=3;
				break;
				
			case 70:
				RunV.gRacUserCap[i]=4;
				RunV.gRacUserBody[i]=4;
				RunV.gRacUserSleeve[i]=4;
				break;
				
			case 67:
				RunV.gRacUserCap[i]=5;
				RunV.gRacUserBody[i]=5;
				RunV.gRacUserSleeve[i]=5;
				break;
				
			case 66:
				RunV.gRacUserCap[i]=6;
				RunV.gRacUserBody[i]=6;
				RunV.gRacUserSleeve[i]=6;
				break;
				
			case 63:
			case 65:
			case 82:
				RunV.gRacUserCap[i]=7;
				RunV.gRacUserBody[i]=7;
				RunV.gRacUserSleeve[i]=7;
				break;
				
			case 60:
				RunV.gRacUserCap[i]=8;
				RunV.gRacUserBody[i]=8;
				RunV.gRacUserSleeve[i]=8;
				break;
				
			case 72:
				RunV.gRacUserCap[i]=9;
				RunV.gRacUserBody[i]=9;
				RunV.gRacUserSleeve[i]=9;
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Assigns gNoofRacingHorse distinct jockeys from records 1 to 69 to the race slots, using the
	/// same draw-and-reject loop as getTempHorseInfo. Needs getHorseJockeyInfo first, and picked
	/// has 7 entries, so it handles at most 6 runners.
	/// </summary>
	public static void  getTempJockeyInfo (){
		int Cno;
		int[] picked=new int[7];
		int draw=0;
		bool found;
		int i;
		int j;
		
		// 69 is the number of filled jockey records, so draws cover 1 to 69 and records added
		// beyond that are never picked unless this count changes.
		Cno=69;
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			picked[i]=-1;
		}
		
		i=1;
		while (i<=RunV.gNoofRacingHorse){
			// The modulo folds a Random.value of exactly 1.0 back onto the first record, as in
			// getTempHorseInfo.
			draw=(int)Mathf.Floor(UnityEngine.Random.value*(Cno))%Cno+1;
			found=true;
			for (j=1; j<picked.Length; j++){
				if (picked[j]==draw) {
					found=false;
				}
			}
			if (found==true){
				picked[i]=draw;
				i=i+1;
			}
		}
		
		
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			RunV.gRacUserEngName[i]=RunV.gJKEngName[picked[i]];
			RunV.gRacUserChiName[i]=RunV.gJKChiName[picked[i]];
			RunV.gRacUserJPName[i]=RunV.gJKJPName[picked[i]];
			if (RunV.gLang==1) {
				RunV.gRacUserName[i]=RunV.gJKEngName[picked[i]];
			}else if (RunV.gLang==2) {
				RunV.gRacUserName[i]=RunV.gJKChiName[picked[i]];
			}else if (RunV.gLang==3) {
				RunV.gRacUserName[i]=RunV.gJKJPName[picked[i]];
			}
			// The jockey name shown in the race copies the language-chosen name, and
			// gRacUserLOCDesc1 takes the record's location field.
			RunV.gRacUserJockeyName[i]=RunV.gRacUserName[i];
			RunV.gRacUserLOCDesc1[i]=RunV.gJKLocation[picked[i]];
		}
	}
	
	/// <summary>
	/// Returns a fixed reference time for a race distance, converted with PubF.TimeToNumber.
	/// Weather codes 4 to 6 and all other codes select identical tables, so lWeather does not
	/// change the result. lDistance is compared with exact values, so it must hold a whole listed
	/// distance; anything unlisted, including 2200 and 2400, gets "02:33:00.0".
	/// </summary>
	public static long getRacLastTime (float lDistance,int lWeather){
		string time="";
		switch (lWeather){
		case 4:
		case 5:
		case 6:
			if (lDistance==1000){
				time="01:00:00.0";
			}else if (lDistance==1200){
				time="01:12:30.0";
			}else if (lDistance==1400){
				time="01:25:30.0";
			}else if (lDistance==1600){
				time="01:38:30.0";
			}else if (lDistance==1650){
				time="01:42:00.0";
			}else if (lDistance==1800){
				time="01:52:00.0";
			}else if (lDistance==2000){
				time="02:05:30.0";
			}else{
				time="02:33:00.0";
			}
			break;

		default:
			if (lDistance==1000){
				time="01:00:00.0";
			}else if (lDistance==1200){
				time="01:12:30.0";
			}else if (lDistance==1400){
				time="01:25:30.0";
			}else if (lDistance==1600){
				time="01:38:30.0";
			}else if (lDistance==1650){
				time="01:42:00.0";
			}else if (lDistance==1800){
				time="01:52:00.0";
			}else if (lDistance==2000){
				time="02:05:30.0";
			}else{
				time="02:33:00.0";
			}
			break;
		}
		
		return PubF.TimeToNumber(time);
	}
	
	/// <summary>
	/// Lowers a max speed by a fixed step for the distance: nothing for 1000, 1200 or unlisted
	/// distances, 10 at 1400, 20 at 1600, 30 at 1650 and 1800, 40 at 2000 and 50 at 2200 and 2400.
	/// For example, 980 at 2000 becomes 940.
	/// </summary>
	public static int  CalMaxSpeedDependDistance (int lRacDistance,int lMaxSpeed){
		int retMaxSpeed;
		
		retMaxSpeed=lMaxSpeed;
		
		switch (lRacDistance){
		case 1400:
			retMaxSpeed=lMaxSpeed-10;
			break;

		case 1600:
			retMaxSpeed=lMaxSpeed-20;
			break;
		
		case 1650:
			retMaxSpeed=lMaxSpeed-30;
			break;

		case 1800:
			retMaxSpeed=lMaxSpeed-30;
			break;

		case 2000:
			retMaxSpeed=lMaxSpeed-40;
			break;

		case 2200:
		case 2400:
			retMaxSpeed=lMaxSpeed-50;
			break;
		}
		
		return retMaxSpeed;
	}
	
	/// <summary>
	/// Moves lCur toward lNew by lFlag*lTimeElapsed*0.001 per call and stops exactly at lNew
	/// instead of overshooting; an lSecond of 0 makes the change immediate. For example, lCur 10,
	/// lNew 20, lFlag 5 and lTimeElapsed 1000 give 15, and a second identical call gives 20. lFlag
	/// is taken as a non-negative rate, which is what CalFlagBySecond returns.
	/// </summary>
	public static float  CalNewCur (float lNew,float lCur,float lFlag,float lSecond,float lTimeElapsed){
		if (lSecond==0) {
			lCur=lNew;
		}else if (lCur>lNew){
			lCur=lCur-((lFlag*lTimeElapsed)*.001f);
			if (lCur<lNew) {
				lCur=lNew;
			}
		}else if (lCur<lNew){
			lCur=lCur+((lFlag*lTimeElapsed)*.001f);
			if (lCur>lNew) {
				lCur=lNew;
			}
		}
		
		
		return lCur;
	}

	
	/// <summary>
	/// Returns the rate needed to cover the gap between lOld and lNew in lSecond:
	/// |lOld-lNew|/lSecond, so 10 to 20 over 2 gives 5. The absolute value lets CalNewCur choose
	/// the direction itself, and an lSecond of 0 returns 0 instead of dividing, matching
	/// CalNewCur's immediate-change case.
	/// </summary>
	public static float  CalFlagBySecond (float lOld,float lNew,float lSecond){
		float retFlag;
		retFlag=0f;
		
		if (lSecond==0) {
			retFlag=0f;
		}else{
			retFlag=Mathf.Abs((lOld-lNew))/lSecond;
		}
		
		return retFlag;
	}
	
	/// <summary>
	/// Draws a running position from a grade and a running method. A base comes first: for grades 6
	/// and 7, about one draw in three gives 1 and the rest give 2; for grades 5 and 4 and all
	/// others, about one draw in 5, 10 or 15 gives 1 and the rest give 2 or 3. Methods 2, 3 and 4
	/// then shift the base by 2, 5 or 8, so method 3 at grade 4 with a base of 2 gives 7. Any other
	/// method leaves the base unchanged.
	/// </summary>
	public static int  getRNDRMPos (int lGrade,int lRunningMethod){
		int retRM;
		
		retRM=0;
		switch (lGrade){
		case 6:
		case 7:
			if (Mathf.Floor(UnityEngine.Random.value*3)==1) {
				retRM=1;
			}else{
				retRM=2;
			}
			break;
		
		case 5:
			if (Mathf.Floor(UnityEngine.Random.value*5)==1) {
				retRM=1;
			}
			break;
		
		case 4:
			if (Mathf.Floor(UnityEngine.Random.value*10)==1) {
				retRM=1;
			}
			break;
		
		default:
			if (Mathf.Floor(UnityEngine.Random.value*15)==1) {
				retRM=1;
			}
			break;
		}
		// retRM is still 0 only when the one-in-N draw for grades below 6 missed; those cases get
		// 2 or 3.
		if (retRM==0) {
			retRM=(int)((Mathf.Floor(UnityEngine.Random.value*2))+2);
		}
		
		switch (lRunningMethod){
		case 1:
			break;
		
		case 2:
			retRM=retRM+2;
			break;
		
		case 3:
			retRM=retRM+5;
			break;
		
		case 4:
			retRM=retRM+8;
			break;
		}
		
		return retRM;
	}
	
	/// <summary>
	/// Starting value for gRacHORMaxPower by distance, from 135000 at 1000 and 1200 up to 265000 at
	/// 2200 and 2400. Any other distance returns 0, which CalHorseRunningValue copies into
	/// gRacRunCurPower; AddSpeed and HorseClick then do nothing, because both need power above 0.
	/// </summary>
	public static float getDefaultMaxPower (float lDistance){
		float retValue;
		retValue=0f;
		if ((lDistance==1000) || (lDistance==1200)){
			retValue=135000f;
		}else if (lDistance==1400){
			retValue=150000f;
		}else if (lDistance==1600){
			retValue=178000f;
		}else if ((lDistance==1650) || (lDistance==1800)){
			retValue=200000f;
		}else if (lDistance==2000){
			retValue=220000f;
		}else if ((lDistance==2200) || (lDistance==2400)){
			retValue=265000f;
		}
		return retValue;
	}
	
	/// <summary>
	/// Returns F when floor(value*30) is 0, about one call in thirty, and M otherwise.
	/// </summary>
	public static string getRNDSex (){
		string retValue;
		retValue="";
		if (Mathf.Floor(UnityEngine.Random.value*30)==0) {
			retValue="F";
		}else{
			retValue="M";
		}
		return retValue;
	}

	/// <summary>
	/// Classifies an average speed figure into status codes 1 to 8. Positive values give 1, 2 or 3
	/// (above 80, above 30, above 0), and values below -10 give 6, 7 or 8, with the breaks at -30
	/// and -90. From 0 down to -10 the result also depends on lCurPos against lRMPos: the closer
	/// lCurPos is to lRMPos, the wider the band that still counts as 4 or 5. Code 4 is returned
	/// only when lFastSpeed is 0; a non-zero lFastSpeed makes it 5.
	/// </summary>
	public static int getSpeedStatus (float lAvgSpeed,float lFastSpeed,float lCurPos,int lRMPos){
		int result;
		result=0;
		if (lAvgSpeed>80) {
			result=1;
		}else if (lAvgSpeed>30) {
			result=2;
		}else if (lAvgSpeed>0) {
			result=3;
		}else if ((lAvgSpeed==0) || (lAvgSpeed>=-10)){
			// Each step from lRMPos-4 toward lRMPos widens the tolerance by 1: the 4/5 band grows
			// from -1 to -5 and the band giving 5 from -6 to -10. For example, -3 gives 5 at
			// lRMPos-3, but 4 or 5 at lRMPos-2.
			if (lCurPos<=(lRMPos-4)){
				if ((lAvgSpeed==0) || (lAvgSpeed>=-1)){
					if (lFastSpeed==0) {
						result=4;
					}else{
						result=5;
					}
				}else if ((lAvgSpeed<-1) && (lAvgSpeed>=-6)){
					result=5;
				}else{
					result=6;
				}
			}else if (lCurPos<=(lRMPos-3)){
				if ((lAvgSpeed==0) || (lAvgSpeed>=-2)){
					if (lFastSpeed==0) {
						result=4;
					}else{
						result=5;
					}
				}else if ((lAvgSpeed<-2) && (lAvgSpeed>=-7)){
					result=5;
				}else{
					result=6;
				}
			}else if (lCurPos<=(lRMPos-2)){
				if ((lAvgSpeed==0) || (lAvgSpeed>=-3)){
					if (lFastSpeed==0) {
						result=4;
					}else{
						result=5;
					}
				}else if ((lAvgSpeed<-3) && (lAvgSpeed>=-8)){
					result=5;
				}else{
					result=6;
				}
			}else if (lCurPos<=(lRMPos-1)){
				if ((lAvgSpeed==0) || (lAvgSpeed>=-4)){
					if (lFastSpeed==0) {
						result=4;
					}else{
						result=5;
					}
				}else if ((lAvgSpeed<-4) && (lAvgSpeed>=-9)){
					result=5;
				}else{
					result=6;
				}
			}else{
				if ((lAvgSpeed==0) || (lAvgSpeed>=-5)){
					if (lFastSpeed==0) {
						result=4;
					}else{
						result=5;
					}
				}else if ((lAvgSpeed<-5) && (lAvgSpeed>=-10)){
					result=5;
				}
			}
		}else{
			if ((lAvgSpeed<-10) && (lAvgSpeed>=-30)){
				result=6;
			}else if ((lAvgSpeed<-30) && (lAvgSpeed>=-90)){
				result=7;
			}else{
				result=8;
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// Reports whether a horse's current speed is at least 220 below its max speed
	/// (lCheckVeryVerySlow true) or at least 160 below it. With max 970, a speed of 800 passes the
	/// 160 test but not the 220 one. CalFrontMove uses both levels to decide how hard to move a
	/// blocking horse.
	/// </summary>
	public static bool  CheckHorseTooSlow (int lHorseNo,bool lCheckVeryVerySlow){
		bool retResult;
		
		retResult=false;
		if (lCheckVeryVerySlow==true){
			if (RunV.gRacRunCurSpeed[lHorseNo]<=(RunV.gRacHORMaxSpeed[lHorseNo]-220)) {
				retResult=true;
			}
		}else{
			if (RunV.gRacRunCurSpeed[lHorseNo]<=(RunV.gRacHORMaxSpeed[lHorseNo]-160)) {
				retResult=true;
			}
		}
		
		return retResult;
	}
	
	/// <summary>
	/// Scores the same average-speed and position bands as getSpeedStatus as pacing points. Any
	/// positive lAvgSpeed scores -4; the band nearest zero scores 3 when lFastSpeed is 0 and 1
	/// otherwise; the next 5-wide band scores 1; anything lower scores -2. The bands shift with
	/// lCurPos against lRMPos as in getSpeedStatus, so at lRMPos-4 a value of -0.5 with lFastSpeed
	/// 0 scores 3, -4 scores 1 and -8 scores -2.
	/// </summary>
	public static int  getPacingStatusPoint (float lAvgSpeed,float lFastSpeed,float lCurPos,int lRMPos){
		int retValue;
		retValue=0;
		if (lCurPos<=(lRMPos-4)){
			if (lAvgSpeed>0) {
				retValue=-4;
			}else if ((lAvgSpeed==0) || (lAvgSpeed>=-1)){
				if (lFastSpeed==0) {
					retValue=3;
				}else{
					retValue=1;
				}
			}else if ((lAvgSpeed<-1) && (lAvgSpeed>=-6)){
				retValue=1;
			}else{
				retValue=-2;
			}
		}else if (lCurPos<=(lRMPos-3)){
			if (lAvgSpeed>0) {
				retValue=-4;
			}else if ((lAvgSpeed==0) || (lAvgSpeed>=-2)){
				if (lFastSpeed==0) {
					retValue=3;
				}else{
					retValue=1;
				}
			}else if ((lAvgSpeed<-2) && (lAvgSpeed>=-7)){
				retValue=1;
			}else{
				retValue=-2;
			}
		}else if (lCurPos<=(lRMPos-2)){
			if (lAvgSpeed>0) {
				retValue=-4;
			}else if ((lAvgSpeed==0) || (lAvgSpeed>=-3)){
				if (lFastSpeed==0) {
					retValue=3;
				}else{
					retValue=1;
				}
			}else if ((lAvgSpeed<-3) && (lAvgSpeed>=-8)){
				retValue=1;
			}else{
				retValue=-2;
			}
		}else if (lCurPos<=(lRMPos-1)){
			if (lAvgSpeed>0) {
				retValue=-4;
			}else if ((lAvgSpeed==0) || (lAvgSpeed>=-4)){
				if (lFastSpeed==0) {
					retValue=3;
				}else{
					retValue=1;
				}
			}else if ((lAvgSpeed<-4) && (lAvgSpeed>=-9)){
				retValue=1;
			}else{
				retValue=-2;
			}
		}else{
			if (lAvgSpeed>0) {
				retValue=-4;
			}else if ((lAvgSpeed==0) || (lAvgSpeed>=-5)){
				if (lFastSpeed==0) {
					retValue=3;
				}else{
					retValue=1;
				}
			}else if ((lAvgSpeed<-5) && (lAvgSpeed>=-10)){
				retValue=1;
			}else{
				retValue=-2;
			}
		}
		return retValue;
	}
	
	/// <summary>
	/// Chooses the next action code for one horse from where it is along the track. A computer
	/// horse has its action cleared and rebuilt on each call: up to gRacFirstDistance[1] it holds a
	/// speed target; up to gRacRunDistance[3] it may ask for right moves, chase a horse far ahead
	/// and hold a target; up to gRacControlLFEnd it looks for room on either side; past that it
	/// pushes and then hits through ComputerClickHorse. For any other horse the method only adds
	/// right-move codes, and only when no action is pending. The speed targets subtract the Adj1,
	/// Adj2 and Adj3 offsets that CalHorseRunningValue sets.
	/// </summary>
	public static void  ComputerControl (int lHorseNo,bool lisRound,bool lComputerHorse){
		
		int sortHorse;
		int frontHorseNo;
		float posChange;
		int leftHorseNo;
		float rightSpace;

		
		if (lComputerHorse==true){
			RunV.gRacUserAction[lHorseNo]="";
			
			// Opening stretch: push toward max speed minus Adj1 with the stronger code allowed,
			// and only if no push is needed, ease off when above that target.
			if ((RunV.gRacRunHor[lHorseNo]>=0) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacFirstDistance[1])){
				
				RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj1[lHorseNo]),true);
				if (RunV.gRacUserAction[lHorseNo]==""){
					RunV.gRacUserAction[lHorseNo]=ComputerStopHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj1[lHorseNo]),false);
				}
			}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacFirstDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRunDistance[3])){
				if (RunV.gRacUserAction[lHorseNo]==""){
					// Sideways moves are tried only within 160 of the current max speed. Up to
					// gRacRunDistance[1], more than 40 free within 80 earns the stronger right
					// code and any free space within 40 the weaker one; later, a horse with
					// gRacUserActionStopLR set is not moved sideways.
					if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacRunCurMaxSpeed[lHorseNo]-160)){
						if (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRunDistance[1]){
							if (CheckRightHorse(lHorseNo,80)>40){
								RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,true,2);
							}else if (CheckRightHorse(lHorseNo,40)>0){
								RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,true,1);
							}
						}else if (RunV.gRacUserActionStopLR[lHorseNo]==0){
							if (CheckRightHorse(lHorseNo,40)>0){
								RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,false,2);
							}
						}
					}
					
					if (RunV.gRacUserAction[lHorseNo]==""){
						// Finds the horse directly ahead by ranking this one with SortHorseHOR and
						// mapping the rank above it back with FindHorsePos; a gap over 400
						// triggers a push toward max minus 100 once past gRacLastDistance[8], or
						// max minus 130 before it.
						sortHorse=SortHorseHOR(lHorseNo);
						if (sortHorse>1){
							sortHorse=sortHorse-1;
							frontHorseNo=FindHorsePos(sortHorse);

							posChange=RunV.gRacRunHor[frontHorseNo]-RunV.gRacRunHor[lHorseNo];
							if (posChange>400){
								if (RunV.gRacRunHor[lHorseNo]>=RunV.gRacLastDistance[8]){
									RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-100),false);
								}else{
									RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-130),false);
								}
							}
						}
					}
					
					if (RunV.gRacUserAction[lHorseNo]==""){
						// Holding target: Adj1 between gRacFirstDistance[1] and
						// gRacFirstDistance[4], Adj2 elsewhere in this stretch; push first, and
						// ease off only when no push was needed.
						if ((RunV.gRacRunHor[lHorseNo]>RunV.gRacFirstDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacFirstDistance[4])){
							RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj1[lHorseNo]),true);
							if (RunV.gRacUserAction[lHorseNo]==""){
								RunV.gRacUserAction[lHorseNo]=ComputerStopHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj1[lHorseNo]),false);
							}
						}else{
							RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj2[lHorseNo]),true);
							if (RunV.gRacUserAction[lHorseNo]==""){
								RunV.gRacUserAction[lHorseNo]=ComputerStopHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj2[lHorseNo]),false);
							}
						}
					}
				}
			}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRunDistance[3]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)){
				// Inside the gRacControlLF window, once past gRacHorRunningMethodLeftMove (set to
				// gRacControlLFStart in CalHorseRunningValue), a horse with another within 320,
				// 640 or 960 ahead moves left when a 30 gap is fully free, or when the horse on
				// its left is computer-controlled.
				if (RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart){
					if (RunV.gRacRunHor[lHorseNo]>=RunV.gRacHorRunningMethodLeftMove[lHorseNo]){
						if ((CheckFrontHorse(lHorseNo,320,0)<320) || (CheckFrontHorse(lHorseNo,640,0)<640) || (CheckFrontHorse(lHorseNo,960,0)<960)){
							if (CheckLeftHorse(lHorseNo,30)==30) {
								RunV.gRacUserAction[lHorseNo]=ComputerLeftHorse(lHorseNo,lisRound,true,2);
							}else{
								// gCLHRetHorseNo still holds the horse found by the CheckLeftHorse
								// call just above, so it has to be read before any other
								// CheckLeftHorse call.
								leftHorseNo=RunV.gCLHRetHorseNo;
								if (leftHorseNo>0){
									if (RunV.gRacComputerControl[leftHorseNo]) {
										RunV.gRacUserAction[lHorseNo]=ComputerLeftHorse(lHorseNo,lisRound,true,2);
									}
								}
							}
						}
					}
				}else if (RunV.gRacUserAction[lHorseNo]==""){
					// Before the window: more than 10000 before its start, a right move needs only
					// free space; within 10000 it also needs 600 clear ahead in the lane shifted
					// right by that space, which is passed as a negative lAdjVer.
					if (RunV.gRacRunHor[lHorseNo]<(RunV.gRacControlLFStart-10000)){
						if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacRunCurMaxSpeed[lHorseNo]-160)){
							if (RunV.gRacUserActionStopLR[lHorseNo]==0){
								if (CheckRightHorse(lHorseNo,40)>0){
									RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,false,2);
								}
							}
						}
					}else{
						if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacRunCurMaxSpeed[lHorseNo]-160)){
							if (RunV.gRacUserActionStopLR[lHorseNo]==0){
								rightSpace=CheckRightHorse(lHorseNo,40);
								if (rightSpace>0){
									if (CheckFrontHorse(lHorseNo,600,(rightSpace*-1))==600){
										RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,false,2);
									}
								}
							}
						}
					}
				}
				// Adj3 target for this stretch; Adj3 is drawn lower for running methods other than
				// 1 and 5, so those horses aim closer to max speed here.
				if (RunV.gRacUserAction[lHorseNo]==""){
					RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj3[lHorseNo]),true);
					if (RunV.gRacUserAction[lHorseNo]=="") {
						RunV.gRacUserAction[lHorseNo]=ComputerStopHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-RunV.gRacHorRunningMethodAdj3[lHorseNo]),false);
					}
				}
			}else{
				// Final stretch: boomLevel is 2 past gRacLastDistance[3] plus the horse's AdjHit
				// (0 to 4999), 1 past gRacLastDistance[4], and 0 before that. Level 0 pushes
				// toward max minus 30, level 1 hits on every other call by clearing
				// gRacHorTempLastClickLR after a hit, and level 2 hits on every call. At 1600 the
				// finish is 160000, so level 1 starts past 120000 and level 2 somewhere past
				// 130000.
				int boomLevel;
				boomLevel=0;
				if (RunV.gRacRunHor[lHorseNo]>(RunV.gRacLastDistance[3]+RunV.gRacHorRunningMethodAdjHit[lHorseNo])){
					boomLevel=2;
				}else if (RunV.gRacRunHor[lHorseNo]>RunV.gRacLastDistance[4]){
					boomLevel=1;
				}
				if (boomLevel==0){
					RunV.gRacUserAction[lHorseNo]=ComputerPushHorse(lHorseNo,(RunV.gRacRunCurMaxSpeed[lHorseNo]-30),true);
				}else if (boomLevel==1){
					if (RunV.gRacHorTempLastClickLR[lHorseNo]==""){
						ComputerClickHorse(lHorseNo,RunV.gRacComputerDefaultHitLR[lHorseNo]);
					}else{
						RunV.gRacHorTempLastClickLR[lHorseNo]="";
					}
				}else{
					ComputerClickHorse(lHorseNo,RunV.gRacComputerDefaultHitLR[lHorseNo]);
				}
			}
		}else{
			// Player horses: only right moves are suggested, and only when the player has not set
			// an action; the three windows mirror the computer logic.
			if (RunV.gRacUserAction[lHorseNo]==""){
				if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacFirstDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRunDistance[1])){
					if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacRunCurMaxSpeed[lHorseNo]-160)){
						if (CheckRightHorse(lHorseNo,80)>40){
							RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,true,2);
						}else if (CheckRightHorse(lHorseNo,40)>0){
							RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,true,1);
						}
					}
				}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRunDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacControlLFStart-10000))){
					if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacRunCurMaxSpeed[lHorseNo]-160)){
						if (RunV.gRacUserActionStopLR[lHorseNo]==0){
							if (CheckRightHorse(lHorseNo,40)>0){
								RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,false,2);
							}
						}
					}
				}else if ((RunV.gRacRunHor[lHorseNo]>=(RunV.gRacControlLFStart-10000)) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFStart)){
					if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacRunCurMaxSpeed[lHorseNo]-160)){
						if (RunV.gRacUserActionStopLR[lHorseNo]==0){
							rightSpace=CheckRightHorse(lHorseNo,40);
							if (rightSpace>0){
								if (CheckFrontHorse(lHorseNo,600,(rightSpace*-1))==600){
									RunV.gRacUserAction[lHorseNo]=ComputerRightHorse(lHorseNo,lisRound,false,2);
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns "11" (or "1" when lAllowBigPower is false) when current speed is more than 20 below
	/// lAllowMaxSpeed, "1" when more than 5 below, and an empty string otherwise. With target 900,
	/// a speed of 870 gives "11", 890 gives "1" and 897 gives an empty string, which is what
	/// ComputerControl tests before trying ComputerStopHorse.
	/// </summary>
	public static string  ComputerPushHorse (int lHorseNo,float lAllowMaxSpeed,bool lAllowBigPower){
		string RetUserAction;
		
		RetUserAction="";
		if (RunV.gRacRunCurSpeed[lHorseNo]<(lAllowMaxSpeed-20)){
			if (lAllowBigPower==true) {
				RetUserAction="11";
			}else{
				RetUserAction="1";
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]<(lAllowMaxSpeed-5)){
			RetUserAction="1";
		}
		
		return RetUserAction;
	}
	
	/// <summary>
	/// Counterpart of ComputerPushHorse: "44" (or "4" when lAllowBigPower is false) at 10 or more
	/// above lAllowMaxSpeed, "4" for anything above it, and an empty string at or below it. Used
	/// with ComputerPushHorse on the same target, speeds from 5 below the target up to the target
	/// itself produce no action.
	/// </summary>
	public static string  ComputerStopHorse (int lHorseNo,float lAllowMaxSpeed,bool lAllowBigPower){
		string RetUserAction;
		
		RetUserAction="";
		if (RunV.gRacRunCurSpeed[lHorseNo]>=(lAllowMaxSpeed+10)){
			if (lAllowBigPower==true) {
				RetUserAction="44";
			}else{
				RetUserAction="4";
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>lAllowMaxSpeed){
			RetUserAction="4";
		}
		
		return RetUserAction;
	}
	
	/// <summary>
	/// Returns a left-move code, or an empty string in 1000 races. With lRestrict true the code
	/// comes from lPower alone (1 gives "2", any other value "22") without checking space; with
	/// lRestrict false the space decides: more than 40 free within 80 gives "22", any free space
	/// within 40 gives "2", and none gives an empty string.
	/// </summary>
	public static string  ComputerLeftHorse (int lHorseNo,bool lisRound,bool lRestrict,int lPower){
		string RetUserAction;
		
		RetUserAction="";
		if (RunV.gRacDistance!=1000){
			if (!lRestrict){
				if (CheckLeftHorse(lHorseNo,80)>40){
					RetUserAction="22";
				}else if (CheckLeftHorse(lHorseNo,40)>0){
					RetUserAction="2";
				}
			}else{
				if (lPower==1) {
					RetUserAction="2";
				}else{
					RetUserAction="22";
				}
			}
		}
		
		return RetUserAction;
	}
	
	/// <summary>
	/// Right-hand counterpart of ComputerLeftHorse, returning "3" or "33", with the same 1000-race
	/// exclusion and the same space rules.
	/// </summary>
	public static string  ComputerRightHorse (int lHorseNo,bool lisRound,bool lRestrict,int lPower){
		string RetUserAction;
		
		RetUserAction="";
		if (RunV.gRacDistance!=1000){
			if (!lRestrict){
				if (CheckRightHorse(lHorseNo,80)>40){
					RetUserAction="33";
				}else if (CheckRightHorse(lHorseNo,40)>0){
					RetUserAction="3";
				}
			}else{
				if (lPower==1) {
					RetUserAction="3";
				}else{
					RetUserAction="33";
				}
			}
		}
		
		return RetUserAction;
	}
	
	/// <summary>
	/// Produces a hit code for a horse and also writes it to gRacUserAction and
	/// gRacHorTempLastClickLR. Decisions come in batches: a fresh code is returned once and queued
	/// five more times in gRacHorTempClickRec, and later calls pop from that queue before deciding
	/// again. A fresh decision starts from lDefaultLR (1 gives "6", any other value "5"); within 20
	/// of a horse on both sides it repeats the last code, with only the left side tight it uses
	/// "6", with only the right side tight "5". Clearing gRacHorTempClickRec, as CalFrontMove does,
	/// forces a fresh decision.
	/// </summary>
	public static string  ComputerClickHorse (int lHorseNo,int lDefaultLR){
		string Retvalue;
		Retvalue="";
		if (RunV.gRacHorTempClickRec[lHorseNo]!=""){
			// Pops the first queued code; the remainder goes back into the queue.
			RunV.gGDArr=PubF.getData(RunV.gRacHorTempClickRec[lHorseNo],RunV.gSep);
			Retvalue=RunV.gGDArr[0];
			RunV.gRacHorTempClickRec[lHorseNo]=RunV.gGDArr[1];
		}
		if (Retvalue==""){
			if (lDefaultLR==1) {
				Retvalue="6";
			}else{
				Retvalue="5";
			}
			if ((CheckLeftHorse(lHorseNo,20)<20) && (CheckRightHorse(lHorseNo,20)<20)){
				if (RunV.gRacHorTempLastClickLR[lHorseNo]!=""){
					Retvalue=RunV.gRacHorTempLastClickLR[lHorseNo];
				}
			}else if (CheckLeftHorse(lHorseNo,20)<20){
				Retvalue="6";
			}else if (CheckRightHorse(lHorseNo,20)<20){
				Retvalue="5";
			}
			// Five copies, each followed by gSep, so the next five calls reuse this code before
			// deciding again.
			RunV.gRacHorTempClickRec[lHorseNo]=Retvalue+RunV.gSep+Retvalue+RunV.gSep+Retvalue+RunV.gSep+Retvalue+RunV.gSep+Retvalue+RunV.gSep;
		}
		RunV.gRacHorTempLastClickLR[lHorseNo]=Retvalue;
		RunV.gRacUserAction[lHorseNo]=Retvalue;
		return Retvalue;
	}
	
	/// <summary>
	/// Adds one time step, gRacTimeFlag, to a running clock and to the section the position falls
	/// in. lHorseNo 0 times the race by the leading horse (the largest gRacRunHor) into
	/// gRacTotalTime and gRacTime[1..6]; any other number times that horse into gRacRunTime1 to
	/// gRacRunTime6, and also into gRacRunUserTime when it is the player's horse. Distances other
	/// than the nine handled below only update the totals.
	/// </summary>
	public static void  CalRacTime (int lHorseNo){
		long curHor;
		int i;
		if (lHorseNo==0){
			curHor=0;
			for (i=1; i<=RunV.gNoofRacingHorse; i++){
				if (RunV.gRacRunHor[i]>curHor) {
					// The leader's position is truncated to a whole number before the section
					// tests.
					curHor=(long)RunV.gRacRunHor[i];
				}
			}
			RunV.gRacTotalTime=RunV.gRacTotalTime+RunV.gRacTimeFlag;
		}else{
			curHor=(long)RunV.gRacRunHor[lHorseNo];
			if (RunV.gRacUserControlHorse==lHorseNo) {
				RunV.gRacRunUserTime=RunV.gRacRunUserTime+RunV.gRacTimeFlag;
			}
		}
		// These distances start with a 20000 section, then 40000 each; sections past the race
		// length are not counted. At 1400 the sections are 0–20000, 20000–60000, 60000–100000 and
		// 100000–140000, so a leader at 110000 adds to gRacTime[4]. A position of exactly 0 is not
		// counted here, because the first test needs curHor above 0.
		if ((RunV.gRacDistance==1000) || (RunV.gRacDistance==1400) || (RunV.gRacDistance==1800) || (RunV.gRacDistance==2200)){
			if ((curHor>0) && (curHor<=20000)){
				if (lHorseNo==0) {
					RunV.gRacTime[1]=RunV.gRacTime[1]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime1[lHorseNo]=RunV.gRacRunTime1[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>20000) && (curHor<=60000)){
				if (lHorseNo==0) {
					RunV.gRacTime[2]=RunV.gRacTime[2]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime2[lHorseNo]=RunV.gRacRunTime2[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>60000) && (curHor<=100000)){
				if (lHorseNo==0) {
					RunV.gRacTime[3]=RunV.gRacTime[3]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime3[lHorseNo]=RunV.gRacRunTime3[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>100000) && (curHor<=140000)){
				if (lHorseNo==0){
					if (RunV.gRacDistance>=1400) {
						RunV.gRacTime[4]=RunV.gRacTime[4]+RunV.gRacTimeFlag;
					}
				}else{
					if (RunV.gRacDistance>=1400) {
						RunV.gRacRunTime4[lHorseNo]=RunV.gRacRunTime4[lHorseNo]+RunV.gRacTimeFlag;
					}
				}
			}else if ((curHor>140000) && (curHor<=180000)){
				if (lHorseNo==0){
					if (RunV.gRacDistance>=1800) {
						RunV.gRacTime[5]=RunV.gRacTime[5]+RunV.gRacTimeFlag;
					}
				}else{
					if (RunV.gRacDistance>=1800) {
						RunV.gRacRunTime5[lHorseNo]=RunV.gRacRunTime5[lHorseNo]+RunV.gRacTimeFlag;
					}
				}
			}else if ((curHor>180000) && (curHor<=220000)){
				if (lHorseNo==0){
					if (RunV.gRacDistance>=2200) {
						RunV.gRacTime[6]=RunV.gRacTime[6]+RunV.gRacTimeFlag;
					}
				}else{
					if (RunV.gRacDistance>=2200) {
						RunV.gRacRunTime6[lHorseNo]=RunV.gRacRunTime6[lHorseNo]+RunV.gRacTimeFlag;
					}
				}
			}
		}else if ((RunV.gRacDistance==1200) || (RunV.gRacDistance==1600) || (RunV.gRacDistance==2000) || (RunV.gRacDistance==2400)){
			// These distances use 40000 sections from 0; a boundary such as 40000 goes to the
			// lower section because the else-if chain tests it first.
			if ((curHor>=0) && (curHor<=40000)){
				if (lHorseNo==0) {
					RunV.gRacTime[1]=RunV.gRacTime[1]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime1[lHorseNo]=RunV.gRacRunTime1[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>=40000) && (curHor<=80000)){
				if (lHorseNo==0) {
					RunV.gRacTime[2]=RunV.gRacTime[2]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime2[lHorseNo]=RunV.gRacRunTime2[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>=80000) && (curHor<=120000)){
				if (lHorseNo==0) {
					RunV.gRacTime[3]=RunV.gRacTime[3]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime3[lHorseNo]=RunV.gRacRunTime3[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>=120000) && (curHor<=160000)){
				if (lHorseNo==0){
					if (RunV.gRacDistance>=1600) {
						RunV.gRacTime[4]=RunV.gRacTime[4]+RunV.gRacTimeFlag;
					}
				}else{
					if (RunV.gRacDistance>=1600) {
						RunV.gRacRunTime4[lHorseNo]=RunV.gRacRunTime4[lHorseNo]+RunV.gRacTimeFlag;
					}
				}
			}else if ((curHor>=160000) && (curHor<=200000)){
				if (lHorseNo==0){
					if (RunV.gRacDistance>=2000) {
						RunV.gRacTime[5]=RunV.gRacTime[5]+RunV.gRacTimeFlag;
					}
				}else{
					if (RunV.gRacDistance>=2000) {
						RunV.gRacRunTime5[lHorseNo]=RunV.gRacRunTime5[lHorseNo]+RunV.gRacTimeFlag;
					}
				}
			}else if ((curHor>=200000) && (curHor<=240000)){
				if (lHorseNo==0){
					if (RunV.gRacDistance>=2400) {
						RunV.gRacTime[6]=RunV.gRacTime[6]+RunV.gRacTimeFlag;
					}
				}else{
					if (RunV.gRacDistance>=2400) {
						RunV.gRacRunTime6[lHorseNo]=RunV.gRacRunTime6[lHorseNo]+RunV.gRacTimeFlag;
					}
				}
			}
		}else if (RunV.gRacDistance==1650){
			// 1650 has a first section of 45000 and then three of 40000, ending at 165000.
			if ((curHor>=0) && (curHor<=45000)){
				if (lHorseNo==0) {
					RunV.gRacTime[1]=RunV.gRacTime[1]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime1[lHorseNo]=RunV.gRacRunTime1[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>=45000) && (curHor<=85000)){
				if (lHorseNo==0) {
					RunV.gRacTime[2]=RunV.gRacTime[2]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime2[lHorseNo]=RunV.gRacRunTime2[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>=85000) && (curHor<=125000)){
				if (lHorseNo==0) {
					RunV.gRacTime[3]=RunV.gRacTime[3]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime3[lHorseNo]=RunV.gRacRunTime3[lHorseNo]+RunV.gRacTimeFlag;
				}
			}else if ((curHor>=125000) && (curHor<=165000)){
				if (lHorseNo==0) {
					RunV.gRacTime[4]=RunV.gRacTime[4]+RunV.gRacTimeFlag;
				}else{
					RunV.gRacRunTime4[lHorseNo]=RunV.gRacRunTime4[lHorseNo]+RunV.gRacTimeFlag;
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Raises current speed by lAddFlag up to lMaxSpeed, and only while the horse has top power and
	/// power left and has not finished. The cap is applied even when nothing is added, so a horse
	/// already above lMaxSpeed is pulled down to it: speed 960 with cap 950 ends at 950.
	/// </summary>
	public static void  AddSpeed (int lHorseNo,float lAddFlag,float lMaxSpeed){
		if ((RunV.gRacRunCurTopPower[lHorseNo]>0) && (RunV.gRacRunCurPower[lHorseNo]>0) && (!RunV.gRacRunFinish[lHorseNo])){
			if (RunV.gRacRunCurSpeed[lHorseNo]<lMaxSpeed) {
				RunV.gRacRunCurSpeed[lHorseNo]=RunV.gRacRunCurSpeed[lHorseNo]+lAddFlag;
			}
			if (RunV.gRacRunCurSpeed[lHorseNo]>lMaxSpeed) {
				RunV.gRacRunCurSpeed[lHorseNo]=lMaxSpeed;
			}
		}
	}
	
	
	/// <summary>
	/// Lowers current speed by lReduceFlag, or sets it to lReduceFinalValue when that is non-zero
	/// (so this cannot set a speed of 0), and keeps it at or above max speed minus 500. With max
	/// 970, speed 480 and flag 20, the result 460 is raised to 470.
	/// </summary>
	public static void  ReduceSpeed (int lHorseNo,float lReduceFlag,float lReduceFinalValue){
		if (lReduceFinalValue==0){
			if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-500)) {
				RunV.gRacRunCurSpeed[lHorseNo]=RunV.gRacRunCurSpeed[lHorseNo]-lReduceFlag;
			}
		}else{
			RunV.gRacRunCurSpeed[lHorseNo]=lReduceFinalValue;
		}
		if (RunV.gRacRunCurSpeed[lHorseNo]<(RunV.gRacHORMaxSpeed[lHorseNo]-500)) {
			RunV.gRacRunCurSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-500;
		}
	}
	
	/// <summary>
	/// Scales a speed increment, passed by reference in lAddSpeed, when the horse is on a curved
	/// part of the course, and then applies a floor of 20 on every call. The scale is (L -
	/// k*ver*pi)/L, where L is the grass or dirt half-round length and k is 0.3, 0.4 or 0.5 by
	/// sub-stretch, so a horse at a larger gRacRunVer keeps less of the increment. With L 50000,
	/// ver 300 and k 0.5, an increment of 100 becomes about 99.06.
	/// </summary>
	public static void  ReduceSpeedRound (int lHorseNo,ref float lAddSpeed){
		bool found;
		
		found=false;
		// Decides whether the horse is in a round window: land 1 (except in 1000 races) uses
		// gRacRoundDistance[1..2] for 2000 to 2400 and gRacRoundDistance[3..4] otherwise; land 3
		// accepts either window; other lands are never scaled.
		switch (RunV.gRacLand){
		case 1:
			if (RunV.gRacDistance!=1000){
				if ((RunV.gRacDistance>=2000) && (RunV.gRacDistance<=2400)){
					if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRoundDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRoundDistance[2])){
						found=true;
					}
				}else{
					if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRoundDistance[3]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRoundDistance[4])){
						found=true;
					}
				}
			}
			break;
		
		default:
			switch (RunV.gRacLand){
			case 3:
				if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRoundDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRoundDistance[2])){
					found=true;
				}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRoundDistance[3]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacRoundDistance[4])){
					found=true;
				}
				break;
			}
			break;
		}
		
		if (found==true){
			switch (RunV.gRacLand){
			case 1:
				// Land 1 at 2000 or more: the first 10000 after gRacRoundDistance[1] uses k 0.3,
				// the gRacControlLF window 0.4 except its last 5000, which uses 0.3, and
				// everything else 0.5. Shorter races skip the opening case.
				if (RunV.gRacDistance>=2000){
					if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRoundDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacRoundDistance[1]+10000))){
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.3f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacControlLFEnd-5000))){
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.4f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}else if ((RunV.gRacRunHor[lHorseNo]>=(RunV.gRacControlLFEnd-5000)) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)){
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.3f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}else{
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.5f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}
				}else{
					if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacControlLFEnd-5000))){
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.4f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}else if ((RunV.gRacRunHor[lHorseNo]>=(RunV.gRacControlLFEnd-5000)) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)){
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.3f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}else{
						lAddSpeed=(lAddSpeed*(RunV.gRunGrassHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.5f)*RunV.gPI)))/RunV.gRunGrassHalfRoundLenght;
					}
				}
				break;
			
			case 2:
				break;
			
			// Land 3 uses the dirt half-round length with the same factors, and 1650 is the
			// distance from which the opening case applies.
			case 3:
				if (RunV.gRacDistance>=1650){
					if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRoundDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacRoundDistance[1]+10000))){
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.3f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacControlLFEnd-5000))){
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.4f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}else if ((RunV.gRacRunHor[lHorseNo]>=(RunV.gRacControlLFEnd-5000)) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)){
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.3f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}else{
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.5f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}
				}else{
					if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart) && (RunV.gRacRunHor[lHorseNo]<=(RunV.gRacControlLFEnd-5000))){
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.4f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}
					if ((RunV.gRacRunHor[lHorseNo]>=(RunV.gRacControlLFEnd-5000)) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)){
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.3f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}else{
						lAddSpeed=(lAddSpeed*(RunV.gRunDirtHalfRoundLenght-((RunV.gRacRunVer[lHorseNo]*0.5f)*RunV.gPI)))/RunV.gRunDirtHalfRoundLenght;
					}
				}
				break;
			}
		}
		
		// The floor of 20 applies whether or not the horse was on a curve.
		if (lAddSpeed<20) {
			lAddSpeed=20;
		}
	}
	
	
	/// <summary>
	/// Inside the gRacControlLF window, except in 1000 races, adds to gRacRunRemindLeft in tiers by
	/// current speed. The tiers compare with the current max speed of the horse in
	/// gRacUserControlHorse: above that minus 50 adds 24 times the factor, then 20, 16, 12, 8 and 4
	/// above minus 100, 110, 120, 130 and 140, and nothing lower. The factor is 1.5 minus
	/// gRacHORTurnRound/100; with the 100 that getComputerHorse sets, it is 0.5, so the top tier
	/// adds 12.
	/// </summary>
	public static void BallOut (int lHorseNo) {
		float speedDiff;
		if (RunV.gRacDistance!=1000) {
			if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)) {
				speedDiff=0;
				speedDiff=speedDiff+(1.5f-(RunV.gRacHORTurnRound[lHorseNo]/100));
				if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse]-50)) {
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+(24*speedDiff);
				} else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse]-100)) {
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+(20*speedDiff);
				} else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse]-110)) {
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+(16*speedDiff);
				} else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse]-120)) {
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+(12*speedDiff);
				} else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse]-130)) {
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+(8*speedDiff);
				} else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacRunCurMaxSpeed[RunV.gRacUserControlHorse]-140)) {
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+(4*speedDiff);
				}
			}
		}
	}
	
	/// <summary>
	/// Subtracts lReduceFlag from current power and clamps the result at 0; does nothing when power
	/// is already 0 or below.
	/// </summary>
	public static void  ReduceCurPower (int lHorseNo,float lReduceFlag){
		if (RunV.gRacRunCurPower[lHorseNo]>0){
			RunV.gRacRunCurPower[lHorseNo]=RunV.gRacRunCurPower[lHorseNo]-lReduceFlag;
			if (RunV.gRacRunCurPower[lHorseNo]<0) {
				RunV.gRacRunCurPower[lHorseNo]=0;
			}
		}
	}
	
	/// <summary>
	/// Drains or refills the horse's current top power from how close its speed is to max speed.
	/// Above max minus 130 it drains by (speed - (max-130))/130 times 20, 15, 10 or 5, depending on
	/// the speed band and on whether the horse is before gRacRunDistance[3] or gRacControlLFStart.
	/// Below max minus 160 it refills, capped at 3, 5 or 10; between the two it refills by at most
	/// about 0.7, and exactly max minus 130 changes nothing. With max 980 and speed 950 before
	/// gRacControlLFStart: (950-850)/130*-20 ≈ -15.4.
	/// </summary>
	public static void  ChangeTopPowerDependonSpeed (int lHorseNo){
		float PowerChange;
		PowerChange=0;
		if (RunV.gRacRunCurSpeed[lHorseNo]>=(RunV.gRacHORMaxSpeed[lHorseNo]-80)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-20);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-85)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-20);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-90)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-20);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-95)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-10);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-100)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-10);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-110)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacRunDistance[3]){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}else if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-10);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-5);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-120)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacRunDistance[3]){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}else if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-10);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-5);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]>(RunV.gRacHORMaxSpeed[lHorseNo]-130)){
			if (RunV.gRacRunHor[lHorseNo]<RunV.gRacRunDistance[3]){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-15);
			}else if (RunV.gRacRunHor[lHorseNo]<RunV.gRacControlLFStart){
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-10);
			}else{
				PowerChange=(float)(((RunV.gRacRunCurSpeed[lHorseNo]-(RunV.gRacHORMaxSpeed[lHorseNo]-130))/130)*-5);
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]<(RunV.gRacHORMaxSpeed[lHorseNo]-160)){
			// Well below max: past gRacFirstDistance[1]+5000 the refill is capped at 3; earlier, a
			// horse already more than 30 above its starting top power is capped at 5, otherwise at
			// 10. With max 980 and speed 700 early and no surplus: (820-700)/130*10 ≈ 9.2.
			if (RunV.gRacRunHor[lHorseNo]>(RunV.gRacFirstDistance[1]+5000)){
				PowerChange=(float)(((RunV.gRacHORMaxSpeed[lHorseNo]-160-RunV.gRacRunCurSpeed[lHorseNo])/130)*3);
				if (PowerChange>=3) {
					PowerChange=3;
				}
			}else if (RunV.gRacRunCurTopPower[lHorseNo]>(RunV.gRacRunTopPower[lHorseNo]+30)){
				PowerChange=(float)(((RunV.gRacHORMaxSpeed[lHorseNo]-160-RunV.gRacRunCurSpeed[lHorseNo])/130)*5);
				if (PowerChange>=5) {
					PowerChange=5;
				}
			}else{
				PowerChange=(float)(((RunV.gRacHORMaxSpeed[lHorseNo]-160-RunV.gRacRunCurSpeed[lHorseNo])/130)*10);
				if (PowerChange>=10) {
					PowerChange=10;
				}
			}
		}else if (RunV.gRacRunCurSpeed[lHorseNo]<(RunV.gRacHORMaxSpeed[lHorseNo]-130)){
			PowerChange=(float)(((RunV.gRacHORMaxSpeed[lHorseNo]-130-RunV.gRacRunCurSpeed[lHorseNo])/130)*3);
			if (PowerChange>=3) {
				PowerChange=3;
			}
		}
		
		// Only the lower bound 0 is enforced, so refills can take current top power above
		// gRacRunTopPower.
		RunV.gRacRunCurTopPower[lHorseNo]=RunV.gRacRunCurTopPower[lHorseNo]+PowerChange;
		if (RunV.gRacRunCurTopPower[lHorseNo]<0) {
			RunV.gRacRunCurTopPower[lHorseNo]=0;
		}
	}
	
	/// <summary>
	/// Sets the current speed ceiling from the share of top power left. 95% or more keeps the full
	/// max speed; each lower 5% step takes off 5 more, down to 60 off at 35–40%; below that, each
	/// step takes off 10, down to 120 off below 10%. A gRacRunTopPower of 0 counts as 0% and gives
	/// the 120 cut. For example, 72% takes 25 off, so a max of 970 becomes 945.
	/// </summary>
	public static void  ChangeMaxSpeedDependonTopPower (int lHorseNo){
		float powerPercentage;
		powerPercentage=0;
		if (RunV.gRacRunTopPower[lHorseNo]>0){
			powerPercentage=((float)(RunV.gRacRunCurTopPower[lHorseNo]/RunV.gRacRunTopPower[lHorseNo]))*100;
		}
		if (powerPercentage>=95){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo];
		}else if (powerPercentage>=90){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-5;
		}else if (powerPercentage>=85){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-10;
		}else if (powerPercentage>=80){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-15;
		}else if (powerPercentage>=75){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-20;
		}else if (powerPercentage>=70){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-25;
		}else if (powerPercentage>=65){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-30;
		}else if (powerPercentage>=60){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-35;
		}else if (powerPercentage>=55){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-40;
		}else if (powerPercentage>=50){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-45;
		}else if (powerPercentage>=45){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-50;
		}else if (powerPercentage>=40){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-55;
		}else if (powerPercentage>=35){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-60;
		}else if (powerPercentage>=30){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-70;
		}else if (powerPercentage>=25){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-80;
		}else if (powerPercentage>=20){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-90;
		}else if (powerPercentage>=15){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-100;
		}else if (powerPercentage>=10){
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-110;
		}else{
			RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo]-120;
		}
	}
	
	/// <summary>
	/// Subtracts lPower from current top power and clamps the result at 0; does nothing once it is
	/// already 0 or below.
	/// </summary>
	public static void  ReduceTopPower (int lHorseNo,float lPower){
		if (RunV.gRacRunCurTopPower[lHorseNo]>0){
			RunV.gRacRunCurTopPower[lHorseNo]=RunV.gRacRunCurTopPower[lHorseNo]-lPower;
			if (RunV.gRacRunCurTopPower[lHorseNo]<0) {
				RunV.gRacRunCurTopPower[lHorseNo]=0;
			}
		}
	}
	
	/// <summary>
	/// Returns the distance along the track to the nearest horse ahead whose cross span, gRacRunVer
	/// up to gRacRunVer plus gRunHorseActualHeight, touches this horse's span, measured front to
	/// front; returns 2000 when there is none. A horse level with this one (equal gRacRunHor) is
	/// not counted.
	/// </summary>
	public static float  CheckFrontHorseDistance (int lHorseNo){
		float verStart;
		float verEnd;
		float verStart2;
		float verEnd2;
		float retDist;
		int i;
		
		verStart=RunV.gRacRunVer[lHorseNo];
		verEnd=verStart+RunV.gRunHorseActualHeight;
		retDist=-1;
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			if (lHorseNo!=i){
				verStart2=RunV.gRacRunVer[i];
				verEnd2=verStart2+RunV.gRunHorseActualHeight;
				if (((verStart2<=verEnd) && (verEnd2>=verStart)) || ((verStart<=verEnd2) && (verEnd>=verStart2))){
					if (RunV.gRacRunHor[i]>RunV.gRacRunHor[lHorseNo]){
						if ((retDist==-1) || ((RunV.gRacRunHor[i]-RunV.gRacRunHor[lHorseNo])<retDist)){
							retDist=RunV.gRacRunHor[i]-RunV.gRacRunHor[lHorseNo];
						}
					}
				}
			}
		}
		if (retDist==-1) {
			retDist=2000;
		}
		return retDist;
	}
	
	
	/// <summary>
	/// Advances the horse by as much of lMove as CheckFrontHorse allows. When the move was cut
	/// short and this horse is faster than the horse that cut it, gRacRunRemindFrontNext is set to
	/// 60. The blocker number is read from gCFHRetHorseNo straight after the check, before any
	/// later call overwrites it.
	/// </summary>
	public static void  HorseFrontMove (int lHorseNo,float lMove){
		float chkMove;
		int NearHorseNo;
		
		chkMove=CheckFrontHorse(lHorseNo,lMove,0);
		NearHorseNo=RunV.gCFHRetHorseNo;
		if (chkMove>0) {
			RunV.gRacRunHor[lHorseNo]=RunV.gRacRunHor[lHorseNo]+chkMove;
		}
		if ((chkMove!=lMove) && (RunV.gRacRunCurSpeed[lHorseNo]>RunV.gRacRunCurSpeed[NearHorseNo])){
			RunV.gRacRunRemindFrontNext[lHorseNo]=(60);
		}
	}
	
	/// <summary>
	/// Returns how far the horse can move forward, up to lMove, before its front reaches the rear
	/// of a horse ahead in an overlapping lane. A horse spans gRacRunHor minus gRunHorseActualWidth
	/// up to gRacRunHor along the track, and gRacRunVer plus gRunHorseActualHeight across; lAdjVer
	/// first shifts this horse's lane so that callers can test a lane beside it. The move stops 1
	/// short of a blocker and never goes below 0: with the front at 1000, another horse's rear at
	/// 1100 and lMove 150, the result is 99. gCFHRetHorseNo gets the horse that limited the move (0
	/// for none) and gCFHNoofFrontHorse counts every horse in reach.
	/// </summary>
	public static float  CheckFrontHorse (int lHorseNo,float lMove,float lAdjVer){
		int retHorseNo;
		float retMove;
		float horStart;
		float horEnd;
		float verStart;
		float verEnd;
		float verStart2;
		float verEnd2;
		float horStart2;
		float horEnd2;
		int i;
		
		RunV.gCFHRetHorseNo=0;
		RunV.gCFHNoofFrontHorse=0;
		retMove=lMove;
		horStart=RunV.gRacRunHor[lHorseNo];
		horEnd=horStart-RunV.gRunHorseActualWidth;
		verStart=RunV.gRacRunVer[lHorseNo]+lAdjVer;
		verEnd=verStart+RunV.gRunHorseActualHeight;

		retHorseNo=0;
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			if (lHorseNo!=i){
				horStart2=RunV.gRacRunHor[i];
				horEnd2=horStart2-RunV.gRunHorseActualWidth;
				verStart2=RunV.gRacRunVer[i];
				verEnd2=verStart2+RunV.gRunHorseActualHeight;
				if (((verStart2<=verEnd) && (verEnd2>=verStart)) || ((verStart<=verEnd2) && (verEnd>=verStart2))){
					if ((horStart+lMove>=horEnd2) && (horStart<horEnd2)){
						// Only a smaller move replaces the current one, so the nearest rear wins
						// whatever the loop order, and a tie keeps the lower-numbered horse.
						if (retMove>((horEnd2-horStart)-1)){
							retMove=(horEnd2-horStart)-1;
							if (retMove<0) {
								retMove=0;
							}
							retHorseNo=i;
						}
						RunV.gCFHNoofFrontHorse=RunV.gCFHNoofFrontHorse+1;
					}
				}
			}
		}
		
		
		
		RunV.gCFHRetHorseNo=retHorseNo;
		return retMove;
	}
	
	/// <summary>
	/// Resolves a horse being blocked ahead when it tries to move lMove forward; it does not
	/// advance this horse itself. It acts through sideways moves recorded by CalLeftMove and
	/// CalRightMove, top-power cuts, gRacUserActionStopLR and the image fields. Past
	/// gRacRunDistance[4] it chooses whether to move this horse or the blocker sideways. From
	/// gRacRunDistance[1] to gRacControlLFStart a clearly faster horse swings left, possibly
	/// nudging up to two horses on that side. Inside the gRacControlLF window only a slow blocker
	/// is moved. Before gRacRunDistance[1] nothing happens.
	/// </summary>
	public static void  CalFrontMove (int lHorseNo,float lMove,bool lisRound){
		float tempFrontMove;
		int retHorseNo;
		int noOfLHorse;
		bool boomRight;
		int ret;
		int actionRet;
		float actionRetValue;
		int bLHorseNo;
		bool foundMove;
		float doubleCheckValue;
		
		foundMove=false;
		tempFrontMove=CheckFrontHorse(lHorseNo,lMove,0);
		retHorseNo=RunV.gCFHRetHorseNo;
		noOfLHorse=RunV.gCFHNoofFrontHorse;
		// The front-check outputs are copied at once, because the Check* calls below reset the
		// shared globals.
		if (retHorseNo>0){
			actionRet=0;
			if (RunV.gRacRunHor[lHorseNo]>=RunV.gRacRunDistance[4]){
				actionRet=0;
				// actionRetValue is how far this horse must move left (raising ver) to clear the
				// blocker, and doubleCheckValue how far it must move right; each includes a margin
				// of 5 and is capped at gRunHorseActualHeight+5. With height 80, own ver 300 and
				// blocker ver 330, left needs 80+30+5 = 115, capped to 85, and right needs 80-30+5
				// = 55.
				if (RunV.gRacRunVer[lHorseNo]<=RunV.gRacRunVer[retHorseNo]) {
					actionRetValue=(RunV.gRunHorseActualHeight+(RunV.gRacRunVer[retHorseNo]-RunV.gRacRunVer[lHorseNo]))+5;
				}else{
					actionRetValue=(RunV.gRunHorseActualHeight-(RunV.gRacRunVer[lHorseNo]-RunV.gRacRunVer[retHorseNo]))+5;
				}
				if (RunV.gRacRunVer[lHorseNo]<=RunV.gRacRunVer[retHorseNo]) {
					doubleCheckValue=(RunV.gRunHorseActualHeight-(RunV.gRacRunVer[retHorseNo]-RunV.gRacRunVer[lHorseNo]))+5;
				}else{
					doubleCheckValue=(RunV.gRunHorseActualHeight+(RunV.gRacRunVer[lHorseNo]-RunV.gRacRunVer[retHorseNo]))+5;
				}
				if (actionRetValue>(RunV.gRunHorseActualHeight+5)) {
					actionRetValue=RunV.gRunHorseActualHeight+5;
				}
				if (doubleCheckValue>(RunV.gRunHorseActualHeight+5)) {
					doubleCheckValue=RunV.gRunHorseActualHeight+5;
				}
				if (actionRet==0){
					// Action codes: 1 moves this horse left, 2 moves it right, 3 pushes the
					// blocker left and 4 pushes it right. A move counts as possible only when
					// CheckLeftHorse or CheckRightHorse returns the full amount; moving this horse
					// also needs 320 clear ahead in the shifted lane.
					if (RunV.gRacRunVer[lHorseNo]<RunV.gRacRunVer[retHorseNo]) {
						// When ver minus doubleCheckValue is below 1, moving right would take ver
						// below 1, so the choice is only between pushing the blocker left and
						// moving this horse left.
						if ((RunV.gRacRunVer[lHorseNo]-doubleCheckValue)<1){
							if (CheckLeftHorse(retHorseNo,doubleCheckValue)==doubleCheckValue) {
								actionRet=3;
							}else if (CheckLeftHorse(lHorseNo,actionRetValue)==actionRetValue) {
								actionRet=1;
							}else{
								actionRet=3;
							}
						}else{
							if ((CheckRightHorse(lHorseNo,doubleCheckValue)==doubleCheckValue) && (CheckFrontHorse(lHorseNo,320,(doubleCheckValue*-1))==320)) {
								actionRet=2;
							}else if (CheckLeftHorse(retHorseNo,doubleCheckValue)==doubleCheckValue) {
								actionRet=3;
							}else if ((CheckLeftHorse(lHorseNo,actionRetValue)==actionRetValue) && (CheckFrontHorse(lHorseNo,320,actionRetValue)==320)) {
								actionRet=1;
							}else{
								actionRet=2;
							}
						}
					}else{
						// At or to the left of the blocker with no room to the right, this horse
						// moves left.
						if ((RunV.gRacRunVer[lHorseNo]-doubleCheckValue)<1){
							actionRet=1;
						}else{
							if ((CheckLeftHorse(lHorseNo,actionRetValue)==actionRetValue) && (CheckFrontHorse(lHorseNo,320,actionRetValue)==320)) {
								actionRet=1;
							}else if (CheckRightHorse(retHorseNo,actionRetValue)==actionRetValue) {
								actionRet=4;
							}else if ((CheckRightHorse(lHorseNo,doubleCheckValue)==doubleCheckValue) && (CheckFrontHorse(lHorseNo,320,(doubleCheckValue*-1))==320)) {
								actionRet=2;
							}else{
								actionRet=1;
							}
						}
					}
				}
				if (actionRet==0) {
					actionRet=1;
				}
				// A slow blocker takes priority over the chosen action: a very slow one is pushed
				// 200 left and loses 50 top power, a slow one 150 and 20.
				if (CheckHorseTooSlow(retHorseNo,true)==true){
					CalLeftMove(retHorseNo,200,true,false);
					ReduceTopPower(retHorseNo,50);
				}else if (CheckHorseTooSlow(retHorseNo,false)==true){
					CalLeftMove(retHorseNo,150,true,false);
					ReduceTopPower(retHorseNo,20);
				}else{
					switch (actionRet){
					case 1:
						// For a player horse the last click side from HorseClick decides: clicks 1
						// and 3 move it right, clicks 2 and 4 move it left. A computer horse takes
						// the computed move, stores gRacComputerDefaultHitLR as 2 after a left
						// move or 1 after a right move, and clears queued clicks so that
						// ComputerClickHorse decides afresh.
						if (!RunV.gRacComputerControl[lHorseNo]){
							if ((RunV.gRacUserActionLRClick[lHorseNo]==1) || (RunV.gRacUserActionLRClick[lHorseNo]==3)){
								CalRightMove(lHorseNo,doubleCheckValue,false,false);
								// This break leaves the switch, which skips the computer default
								// further down.
								break;
							}
						}
						if (!RunV.gRacComputerControl[lHorseNo]){
							if ((RunV.gRacUserActionLRClick[lHorseNo]==2) || (RunV.gRacUserActionLRClick[lHorseNo]==4)){
								CalLeftMove(lHorseNo,actionRetValue,false,false);
								break;
							}
						}
						CalLeftMove(lHorseNo,actionRetValue,false,false);
						RunV.gRacComputerDefaultHitLR[lHorseNo]=2;
						RunV.gRacHorTempClickRec[lHorseNo]="";
						break;
					
					case 2:
						if (!RunV.gRacComputerControl[lHorseNo]){
							if ((RunV.gRacUserActionLRClick[lHorseNo]==1) || (RunV.gRacUserActionLRClick[lHorseNo]==3)){
								CalRightMove(lHorseNo,doubleCheckValue,false,false);
								break;
							}
						}
						if (!RunV.gRacComputerControl[lHorseNo]){
							if ((RunV.gRacUserActionLRClick[lHorseNo]==2) || (RunV.gRacUserActionLRClick[lHorseNo]==4)){
								CalLeftMove(lHorseNo,actionRetValue,false,false);
								break;
							}
						}
						CalRightMove(lHorseNo,doubleCheckValue,false,false);
						RunV.gRacComputerDefaultHitLR[lHorseNo]=1;
						RunV.gRacHorTempClickRec[lHorseNo]="";
						break;
					
					case 3:
						// Pushing the blocker left uses doubleCheckValue and pushing it right uses
						// actionRetValue: the same gaps, measured from the blocker's side.
						CalLeftMove(retHorseNo,doubleCheckValue,false,false);
						RunV.gRacComputerDefaultHitLR[retHorseNo]=2;
						RunV.gRacHorTempClickRec[retHorseNo]="";
						break;
					
					case 4:
						CalRightMove(retHorseNo,actionRetValue,false,false);
						RunV.gRacComputerDefaultHitLR[retHorseNo]=1;
						RunV.gRacHorTempClickRec[retHorseNo]="";
						break;
					}
				}
			}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacRunDistance[1]) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFStart)){
				// Only a horse clearly faster than its blocker swings out: at least 5 faster for a
				// player horse, 15 for a computer horse. Here the swing uses a margin of 1 instead
				// of 5.
				if (CheckHorseTooSlow(retHorseNo,false)==false){
					if (RunV.gRacComputerControl[lHorseNo]==false) {
						ret=5;
					}else{
						ret=15;
					}
					if ((RunV.gRacRunCurSpeed[lHorseNo]-RunV.gRacRunCurSpeed[retHorseNo]>=ret) && ((RunV.gRacRunCurSpeed[lHorseNo]-ret)>=RunV.gRacRunCurSpeed[retHorseNo])){
						if (RunV.gRacRunVer[lHorseNo]<=RunV.gRacRunVer[retHorseNo]) {
							actionRetValue=(RunV.gRunHorseActualHeight+(RunV.gRacRunVer[retHorseNo]-RunV.gRacRunVer[lHorseNo]))+1;
						}else{
							actionRetValue=(RunV.gRunHorseActualHeight-(RunV.gRacRunVer[lHorseNo]-RunV.gRacRunVer[retHorseNo]))+1;
						}
						boomRight=false;
						// Called for its side outputs: the nearest horse on the left in
						// gCLHRetHorseNo and the number of horses there.
						CheckLeftHorse(lHorseNo,actionRetValue);
						actionRet=RunV.gCLHRetHorseNo;
						noOfLHorse=RunV.gCLHNoofLeftHorse;
						// With no horse on the left the swing is free. If one horse there can
						// itself step aside by the same amount, it is blocked from sideways moves
						// (StopLR 5) and this horse pays 1 top power. Otherwise the next horse
						// over is tried at a cost of 2; if neither can move, this horse stays put
						// and sets foundMove only when the front check cut at least 3 from lMove.
						if (noOfLHorse==0){
							boomRight=true;
							// The image fields are set only when no count is running or the
							// previous image was not 5 or 6, so an animation already playing is
							// not restarted.
							if ((RunV.gRacUserLeftImageCount[lHorseNo]==0) || ((RunV.gRacUserImagePrev[lHorseNo]!=5) && (RunV.gRacUserImagePrev[lHorseNo]!=6))){
								RunV.gRacUserLeftImageCount[lHorseNo]=6;
								RunV.gRacUserImageNext[lHorseNo]=5;
								RunV.gRacUserImagePrev[lHorseNo]=5;
							}
						}else if (noOfLHorse>=1){
							if (CheckLeftHorse(actionRet,actionRetValue)==actionRetValue){
								boomRight=true;
								RunV.gRacUserActionStopLR[actionRet]=5;
								ReduceTopPower(lHorseNo,1);
								if ((RunV.gRacUserLeftImageCount[lHorseNo]==0) || ((RunV.gRacUserImagePrev[lHorseNo]!=5) && (RunV.gRacUserImagePrev[lHorseNo]!=6))){
									RunV.gRacUserLeftImageCount[lHorseNo]=6;
									RunV.gRacUserImageNext[lHorseNo]=6;
									RunV.gRacUserImagePrev[lHorseNo]=6;
								}
							}else{
								// gCLHRetHorseNo now refers to the horse left of actionRet, found
								// by the CheckLeftHorse call in the condition above.
								bLHorseNo=RunV.gCLHRetHorseNo;
								noOfLHorse=RunV.gCLHNoofLeftHorse;
								if (CheckLeftHorse(bLHorseNo,actionRetValue)==actionRetValue){
									boomRight=true;
									RunV.gRacUserActionStopLR[actionRet]=5;
									RunV.gRacUserActionStopLR[bLHorseNo]=5;
									ReduceTopPower(lHorseNo,2);
									if ((RunV.gRacUserLeftImageCount[lHorseNo]==0) || ((RunV.gRacUserImagePrev[lHorseNo]!=5) && (RunV.gRacUserImagePrev[lHorseNo]!=6))){
										RunV.gRacUserLeftImageCount[lHorseNo]=6;
										RunV.gRacUserImageNext[lHorseNo]=6;
										RunV.gRacUserImagePrev[lHorseNo]=6;
									}
								}else{
									if ((lMove-tempFrontMove)>=3) {
										foundMove=true;
									}
								}
							}
						}
						if (boomRight==true){
							CalLeftMove(lHorseNo,actionRetValue,false,false);
							RunV.gRacUserActionStopLR[lHorseNo]=5;
						}
					}
				}else if (CheckHorseTooSlow(retHorseNo,true)==true){
					// In this stage a very slow blocker is moved to ver 800, set 1000 back along
					// the track, slowed by 150 and loses 200 top power.
					RunV.gRacRunVer[retHorseNo]=800;
					RunV.gRacRunHor[retHorseNo]=RunV.gRacRunHor[retHorseNo]-1000;
					ReduceSpeed(retHorseNo,150,0);
					ReduceTopPower(retHorseNo,200);
				}else if (CheckHorseTooSlow(retHorseNo,false)==true){
					CalLeftMove(retHorseNo,100,true,false);
					if ((RunV.gRacUserLeftImageCount[lHorseNo]==0) || ((RunV.gRacUserImagePrev[lHorseNo]!=5) && (RunV.gRacUserImagePrev[lHorseNo]!=6))){
						RunV.gRacUserLeftImageCount[lHorseNo]=5;
						RunV.gRacUserImageNext[lHorseNo]=6;
						RunV.gRacUserImagePrev[lHorseNo]=6;
					}
					RunV.gRacUserActionStopLR[retHorseNo]=5;
					ReduceTopPower(retHorseNo,10);
				}
			}else if ((RunV.gRacRunHor[lHorseNo]>=RunV.gRacControlLFStart) && (RunV.gRacRunHor[lHorseNo]<=RunV.gRacControlLFEnd)){
				if (CheckHorseTooSlow(retHorseNo,false)==true){
					CalLeftMove(retHorseNo,100,true,false);
					RunV.gRacUserActionStopLR[retHorseNo]=5;
					ReduceTopPower(retHorseNo,10);
				}
			}
		}
		// A horse held behind shows image 4 for a count of 5, unless image 4 is already running.
		if (foundMove==true){
			if (RunV.gRacUserLeftImageCount[lHorseNo]==0 || RunV.gRacUserImagePrev[lHorseNo]!=4){
				RunV.gRacUserLeftImageCount[lHorseNo]=5;
				RunV.gRacUserImageNext[lHorseNo]=(4);
				RunV.gRacUserImagePrev[lHorseNo]=4;
			}
		}
	}
	
	/// <summary>
	/// Moves the horse right, lowering gRacRunVer, by as much of lMove as CheckRightHorse allows;
	/// near the course top the allowed amount can be less than lMove.
	/// </summary>
	public static void  HorseRightMove (int lHorseNo,float lMove,bool lReducePower){
		float chkMove;
		
		chkMove=CheckRightHorse(lHorseNo,lMove);
		RunV.gRacRunVer[lHorseNo]=(RunV.gRacRunVer[lHorseNo]-chkMove);
	}
	
	/// <summary>
	/// Returns how far the horse may move right, toward lower gRacRunVer, up to lMove. Only horses
	/// that overlap it along the track count. A horse is in the way when the shifted span would
	/// touch it; when lMove is more than one horse height, the span shifted by one height is tested
	/// too, so a long move cannot pass through a horse. The move stops 1 short of such a horse,
	/// never below 0: with ver 300, a neighbour spanning 180–260 and lMove 60, the result is
	/// 300-261 = 39. gCRHRetHorseNo and gCRHNoofRightHorse report the limiting horse and the count.
	/// </summary>
	public static float  CheckRightHorse (int lHorseNo,float lMove){
		float retMove;
		float horStart;
		float horEnd;
		float verStart;
		float verEnd;
		float verStart2;
		float verEnd2;
		float horStart2;
		float horEnd2;
		int i;
		bool found;
		
		RunV.gCRHRetHorseNo=0;
		RunV.gCRHNoofRightHorse=0;
		horStart=RunV.gRacRunHor[lHorseNo];
		horEnd=horStart-RunV.gRunHorseActualWidth;
		verStart=RunV.gRacRunVer[lHorseNo];
		verEnd=verStart+RunV.gRunHorseActualHeight;
		retMove=lMove;

		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			if (lHorseNo!=i){
				horStart2=RunV.gRacRunHor[i];
				horEnd2=horStart2-RunV.gRunHorseActualWidth;
				verStart2=RunV.gRacRunVer[i];
				verEnd2=verStart2+RunV.gRunHorseActualHeight;
				// Overlap along the track: each horse's front is at or past the other's rear.
				if ((horStart2>=horEnd) && (horStart>=horEnd2)){
					found=false;
					if ((verStart-lMove<=verEnd2) && (verEnd-lMove>=verStart2)) {
						found=true;
					}
					if (found==false){
						if (lMove>RunV.gRunHorseActualHeight){
							if ((verStart-RunV.gRunHorseActualHeight<=verEnd2) && (verEnd-RunV.gRunHorseActualHeight>=verStart2)) {
								found=true;
							}
						}
					}
					if (found==true){
						if (retMove>(verStart-(verEnd2+1))){
							retMove=verStart-(verEnd2+1);
							if (retMove<0) {
								retMove=0;
							}
							RunV.gCRHRetHorseNo=i;
						}
						RunV.gCRHNoofRightHorse=RunV.gCRHNoofRightHorse+1;
					}
				}
			}
		}
		// The course edge is applied after the horse checks; if the horse already sits beyond
		// gRunRaceCourseTop the result is negative, which moves it back inside.
		if ((verStart-retMove)<=RunV.gRunRaceCourseTop){
			retMove=verStart-RunV.gRunRaceCourseTop;
		}
		return retMove;
	}
	
	/// <summary>
	/// Records a right move of lMove for this horse and, when it is blocked, the knock-on moves it
	/// forces down a chain of up to four horses. Each horse passes on the part it cannot make:
	/// lMove minus the allowed move goes to the blocker, that blocker's shortfall to the next
	/// horse, and so on. Nothing moves here; amounts go into gRacRunRemindRightNext and only ever
	/// raise a stored value. With lNoCheckBoomLR true the first shortfall is scaled by
	/// CheckHorseBoomLR and floored. For example, lMove 50 with 20 allowed passes 30 on; a blocker
	/// with room then gets 30 recorded and this horse 50.
	/// </summary>
	public static void  CalRightMove (int lHorseNo,float lMove,bool lBoomAllLeftHorse,bool lNoCheckBoomLR){
		float tempRMove;
		int retHorseNo;
		int horseNo2=0;
		int horseNo3=0;
		int horseNo4=0;
		float tempRMove8=0;
		float tempRMove2=0;
		float tempRMove3;
		float tempRMove4=0;
		float tempRMove5;
		float tempRMove6=0;
		float tempRMove7;
		
		tempRMove=CheckRightHorse(lHorseNo,lMove);
		retHorseNo=RunV.gCRHRetHorseNo;
		if (retHorseNo>0){
			// The shortfall that this horse cannot make alone is what it pushes onto the blocker.
			tempRMove2=lMove-tempRMove;
			if (lNoCheckBoomLR==true) {
				tempRMove2=Mathf.Floor(tempRMove2*CheckHorseBoomLR(lHorseNo));
			}
			if (tempRMove2>0){
				tempRMove3=CheckRightHorse(retHorseNo,tempRMove2);
				horseNo2=RunV.gCRHRetHorseNo;
				if (horseNo2>0){
					tempRMove4=tempRMove2-tempRMove3;
					if (tempRMove4>0){
						tempRMove5=CheckRightHorse(horseNo2,tempRMove4);
						horseNo3=RunV.gCRHRetHorseNo;
						if (horseNo3>0){
							tempRMove6=tempRMove4-tempRMove5;
							if (tempRMove6>0){
								tempRMove7=CheckRightHorse(horseNo3,tempRMove6);
								horseNo4=RunV.gCRHRetHorseNo;
								if (horseNo4>0) {
									tempRMove8=tempRMove6-tempRMove7;
								}
							}
						}
					}
				}
			}
		}
		
		
		// The deepest chain level reached with a positive shortfall decides which entries are
		// written; every horse down to that level gets its own share.
		if ((horseNo4>0) && (tempRMove8>0)){
			if (tempRMove8>RunV.gRacRunRemindRightNext[horseNo4]) {
				RunV.gRacRunRemindRightNext[horseNo4]=tempRMove8;
			}
			if (tempRMove6>RunV.gRacRunRemindRightNext[horseNo3]) {
				RunV.gRacRunRemindRightNext[horseNo3]=tempRMove6;
			}
			if (tempRMove4>RunV.gRacRunRemindRightNext[horseNo2]) {
				RunV.gRacRunRemindRightNext[horseNo2]=tempRMove4;
			}
			if (tempRMove2>RunV.gRacRunRemindRightNext[retHorseNo]) {
				RunV.gRacRunRemindRightNext[retHorseNo]=tempRMove2;
			}
			if (lMove>RunV.gRacRunRemindRightNext[lHorseNo]) {
				RunV.gRacRunRemindRightNext[lHorseNo]=lMove;
			}
		}else if ((horseNo3>0) && (tempRMove6>0)){
			if (tempRMove6>RunV.gRacRunRemindRightNext[horseNo3]) {
				RunV.gRacRunRemindRightNext[horseNo3]=tempRMove6;
			}
			if (tempRMove4>RunV.gRacRunRemindRightNext[horseNo2]) {
				RunV.gRacRunRemindRightNext[horseNo2]=tempRMove4;
			}
			if (tempRMove2>RunV.gRacRunRemindRightNext[retHorseNo]) {
				RunV.gRacRunRemindRightNext[retHorseNo]=tempRMove2;
			}
			if (lMove>RunV.gRacRunRemindRightNext[lHorseNo]) {
				RunV.gRacRunRemindRightNext[lHorseNo]=lMove;
			}
		}else if ((horseNo2>0) && (tempRMove4>0)){
			if (tempRMove4>RunV.gRacRunRemindRightNext[horseNo2]) {
				RunV.gRacRunRemindRightNext[horseNo2]=tempRMove4;
			}
			if (tempRMove2>RunV.gRacRunRemindRightNext[retHorseNo]) {
				RunV.gRacRunRemindRightNext[retHorseNo]=tempRMove2;
			}
			if (lMove>RunV.gRacRunRemindRightNext[lHorseNo]) {
				RunV.gRacRunRemindRightNext[lHorseNo]=lMove;
			}
		}else if ((retHorseNo>0) && (tempRMove2>0)){
			if (tempRMove2>RunV.gRacRunRemindRightNext[retHorseNo]) {
				RunV.gRacRunRemindRightNext[retHorseNo]=tempRMove2;
			}
			if (lMove>RunV.gRacRunRemindRightNext[lHorseNo]) {
				RunV.gRacRunRemindRightNext[lHorseNo]=lMove;
			}
		}else if ((retHorseNo==0) && (lMove>RunV.gRacRunRemindRightNext[lHorseNo])){
			RunV.gRacRunRemindRightNext[lHorseNo]=lMove;
		}
	}
	
	/// <summary>
	/// Returns 0.5 plus half of gRacHORBoomLR/100; CalLeftMove and CalRightMove use it to scale the
	/// push passed to a blocking horse.
	/// </summary>
	public static float  CheckHorseBoomLR (int lHorseNo){
		float retValue;
		retValue=0.5f+(((RunV.gRacHORBoomLR[lHorseNo]/100)/2));
		return retValue;
	}
	
	/// <summary>
	/// Moves the horse left, raising gRacRunVer, by as much of lMove as CheckLeftHorse allows; near
	/// the course bottom the allowed amount can be less than lMove.
	/// </summary>
	public static void  HorseLeftMove (int lHorseNo,float lMove,bool lReducePower){
		float chkMove;
		
		chkMove=CheckLeftHorse(lHorseNo,lMove);
		RunV.gRacRunVer[lHorseNo]=RunV.gRacRunVer[lHorseNo]+chkMove;
	}
	
	/// <summary>
	/// Left-hand counterpart of CheckRightHorse: tests the span shifted up by lMove (and by one
	/// height for long moves), stops 1 short of the nearest horse along the overlapping stretch,
	/// and caps the move so the far edge ends at gRunRaceCourseBottom. With span 300–380, a
	/// neighbour spanning 420–500 and lMove 60, the result is 420-381 = 39. gCLHRetHorseNo and
	/// gCLHNoofLeftHorse report the limiting horse and the count.
	/// </summary>
	public static float  CheckLeftHorse (int lHorseNo,float lMove){
		float retMove;
		float horStart2;
		float horEnd2;
		float verStart2;
		float verEnd2;
		float horStart;
		float horEnd;
		float verStart;
		float verEnd;
		int i;
		bool found;
		
		RunV.gCLHRetHorseNo=0;
		RunV.gCLHNoofLeftHorse=0;
		horStart=RunV.gRacRunHor[lHorseNo];
		horEnd=horStart-RunV.gRunHorseActualWidth;
		verStart=RunV.gRacRunVer[lHorseNo];
		verEnd=verStart+RunV.gRunHorseActualHeight;
		retMove=lMove;

		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			if (lHorseNo!=i){
				horStart2=RunV.gRacRunHor[i];
				horEnd2=horStart2-RunV.gRunHorseActualWidth;
				verStart2=RunV.gRacRunVer[i];
				verEnd2=verStart2+RunV.gRunHorseActualHeight;
				if ((horStart2>=horEnd) && (horStart>=horEnd2)){
					found=false;
					if ((verEnd+lMove>=verStart2) && (verStart+lMove<=verEnd2)) {
						found=true;
					}
					if (found==false){
						if (lMove>RunV.gRunHorseActualHeight){
							if ((verEnd+RunV.gRunHorseActualHeight>=verStart2) && (verStart+RunV.gRunHorseActualHeight<=verEnd2)) {
								found=true;
							}
						}
					}
					if (found==true){
						if (retMove>(verStart2-(verEnd+1))){
							retMove=verStart2-(verEnd+1);
							if (retMove<0) {
								retMove=0;
							}
							RunV.gCLHRetHorseNo=i;
						}
						RunV.gCLHNoofLeftHorse=RunV.gCLHNoofLeftHorse+1;
					}
				}
			}
		}
		if ((verEnd+retMove)>=RunV.gRunRaceCourseBottom){
			retMove=RunV.gRunRaceCourseBottom-verEnd;
		}
		return retMove;
	}
	
	/// <summary>
	/// Left-hand counterpart of CalRightMove: builds the same chain of up to four shortfalls with
	/// CheckLeftHorse, optionally scales the first one by CheckHorseBoomLR, and records the amounts
	/// in gRacRunRemindLeftNext, only raising stored values.
	/// </summary>
	public static void  CalLeftMove (int lHorseNo,float lMove,bool lBoomAllLeftHorse,bool lNoCheckBoomLR){
		float tempLMove;
		int retHorseNo;
		int horseNo2=0;
		int horseNo3=0;
		int horseNo4=0;
		float tempLeftMove7=0;
		float tempLeftMove=0;
		float tempLeftMove2;
		float tempLeftMove3=0;
		float tempLeftMove4;
		float tempLeftMove5=0;
		float tempLeftMove6;

		
		tempLMove=CheckLeftHorse(lHorseNo,lMove);
		retHorseNo=RunV.gCLHRetHorseNo;
		if (retHorseNo>0){
			tempLeftMove=lMove-tempLMove;
			if (lNoCheckBoomLR==true) {
				tempLeftMove=Mathf.Floor(tempLeftMove*CheckHorseBoomLR(lHorseNo));
			}
			if (tempLeftMove>0){
				tempLeftMove2=CheckLeftHorse(retHorseNo,tempLeftMove);
				horseNo2=RunV.gCLHRetHorseNo;
				if (horseNo2>0){
					tempLeftMove3=tempLeftMove-tempLeftMove2;
					if (tempLeftMove3>0){
						tempLeftMove4=CheckLeftHorse(horseNo2,tempLeftMove3);
						horseNo3=RunV.gCLHRetHorseNo;
						if (horseNo3>0){
							tempLeftMove5=tempLeftMove3-tempLeftMove4;
							if (tempLeftMove5>0){
								tempLeftMove6=CheckLeftHorse(horseNo3,tempLeftMove5);
								horseNo4=RunV.gCLHRetHorseNo;
								if (horseNo4>0) {
									tempLeftMove7=tempLeftMove5-tempLeftMove6;
								}
							}
						}
					}
				}
			}
		}
		
	
		// The deepest chain level reached with a positive shortfall decides which entries are
		// written, as in CalRightMove.
		if ((horseNo4>0) && (tempLeftMove7>0)){
			if (tempLeftMove7>RunV.gRacRunRemindLeftNext[horseNo4]) {
				RunV.gRacRunRemindLeftNext[horseNo4]=tempLeftMove7;
			}
			if (tempLeftMove5>RunV.gRacRunRemindLeftNext[horseNo3]) {
				RunV.gRacRunRemindLeftNext[horseNo3]=tempLeftMove5;
			}
			if (tempLeftMove3>RunV.gRacRunRemindLeftNext[horseNo2]) {
				RunV.gRacRunRemindLeftNext[horseNo2]=tempLeftMove3;
			}
			if (tempLeftMove>RunV.gRacRunRemindLeftNext[retHorseNo]) {
				RunV.gRacRunRemindLeftNext[retHorseNo]=tempLeftMove;
			}
			if (lMove>RunV.gRacRunRemindLeftNext[lHorseNo]) {
				RunV.gRacRunRemindLeftNext[lHorseNo]=lMove;
			}
		}else if ((horseNo3>0) && (tempLeftMove5>0)){
			if (tempLeftMove5>RunV.gRacRunRemindLeftNext[horseNo3]) {
				RunV.gRacRunRemindLeftNext[horseNo3]=tempLeftMove5;
			}
			if (tempLeftMove3>RunV.gRacRunRemindLeftNext[horseNo2]) {
				RunV.gRacRunRemindLeftNext[horseNo2]=tempLeftMove3;
			}
			if (tempLeftMove>RunV.gRacRunRemindLeftNext[retHorseNo]) {
				RunV.gRacRunRemindLeftNext[retHorseNo]=tempLeftMove;
			}
			if (lMove>RunV.gRacRunRemindLeftNext[lHorseNo]) {
				RunV.gRacRunRemindLeftNext[lHorseNo]=lMove;
			}
		}else if ((horseNo2>0) && (tempLeftMove3>0)){
			if (tempLeftMove3>RunV.gRacRunRemindLeftNext[horseNo2]) {
				RunV.gRacRunRemindLeftNext[horseNo2]=tempLeftMove3;
			}
			if (tempLeftMove>RunV.gRacRunRemindLeftNext[retHorseNo]) {
				RunV.gRacRunRemindLeftNext[retHorseNo]=tempLeftMove;
			}
			if (lMove>RunV.gRacRunRemindLeftNext[lHorseNo]) {
				RunV.gRacRunRemindLeftNext[lHorseNo]=lMove;
			}
		}else if ((retHorseNo>0) && (tempLeftMove>0)){
			if (tempLeftMove>RunV.gRacRunRemindLeftNext[retHorseNo]) {
				RunV.gRacRunRemindLeftNext[retHorseNo]=tempLeftMove;
			}
			if (lMove>RunV.gRacRunRemindLeftNext[lHorseNo]) {
				RunV.gRacRunRemindLeftNext[lHorseNo]=lMove;
			}
		}else if ((retHorseNo==0) && (lMove>RunV.gRacRunRemindLeftNext[lHorseNo])){
			RunV.gRacRunRemindLeftNext[lHorseNo]=lMove;
		}
	}
	
	
	/// <summary>
	/// Applies one hit of strength lPower (1 or 2) on side lLR (1 or 2), only while the horse still
	/// has top power and power. Past gRacRunDistance[4] the hit is stored in gRacUserActionLRClick
	/// (1 or 3 for side 1, 2 or 4 for side 2, the larger for power 2), and a sideways amount comes
	/// from gRacHORControl bands, from 6 or 12 at 0–10 down to 1 or 2 at 90–100. Finally lMove is
	/// added to speed through AddSpeed, up to a cap that depends on the kind of horse and the
	/// power.
	/// </summary>
	public static void  HorseClick (int lHorseNo,float lMove,int lLR,int lPower){
		float retAddSpeed;
		
		retAddSpeed=0;
		if (((RunV.gRacRunCurTopPower[lHorseNo]>0) && (RunV.gRacRunCurPower[lHorseNo]>0))){
			retAddSpeed=0;
			if (RunV.gRacRunHor[lHorseNo]>RunV.gRacRunDistance[4]){
				if ((lLR==1) && (lPower==1)){
					RunV.gRacUserActionLRClick[lHorseNo]=1;
				}else if ((lLR==1) && (lPower==2)){
					RunV.gRacUserActionLRClick[lHorseNo]=3;
				}else if ((lLR==2) && (lPower==1)){
					RunV.gRacUserActionLRClick[lHorseNo]=2;
				}else if ((lLR==2) && (lPower==2)){
					RunV.gRacUserActionLRClick[lHorseNo]=4;
				}
				// Shared band edges such as 10 fall into the lower band because it is tested
				// first; values outside 0–100 set no sideways amount.
				if ((RunV.gRacHORControl[lHorseNo]>=0) && (RunV.gRacHORControl[lHorseNo]<=10)){
					if (lPower==1) {
						retAddSpeed=6;
					}else{
						retAddSpeed=12;
					}
				}else if ((RunV.gRacHORControl[lHorseNo]>=10) && (RunV.gRacHORControl[lHorseNo]<=30)){
					if (lPower==1) {
						retAddSpeed=5;
					}else{
						retAddSpeed=10;
					}
				}else if ((RunV.gRacHORControl[lHorseNo]>=30) && (RunV.gRacHORControl[lHorseNo]<=50)){
					if (lPower==1) {
						retAddSpeed=4;
					}else{
						retAddSpeed=8;
					}
				}else if ((RunV.gRacHORControl[lHorseNo]>=50) && (RunV.gRacHORControl[lHorseNo]<=70)){
					if (lPower==1) {
						retAddSpeed=3;
					}else{
						retAddSpeed=6;
					}
				}else if ((RunV.gRacHORControl[lHorseNo]>=70) && (RunV.gRacHORControl[lHorseNo]<=90)){
					if (lPower==1) {
						retAddSpeed=2;
					}else{
						retAddSpeed=4;
					}
				}else if ((RunV.gRacHORControl[lHorseNo]>=90) && (RunV.gRacHORControl[lHorseNo]<=100)){
					if (lPower==1) {
						retAddSpeed=1;
					}else{
						retAddSpeed=2;
					}
				}
			}
			// Side 1 adds the amount to gRacRunRemindRight and side 2 to gRacRunRemindLeft; if
			// that side has no room at all within 10, the speed gain from this hit is cut by 10%.
			if (lLR==1){
				if (retAddSpeed>0){
					RunV.gRacRunRemindRight[lHorseNo]=RunV.gRacRunRemindRight[lHorseNo]+retAddSpeed;
					if (CheckRightHorse(lHorseNo,10)==0) {
						lMove=lMove*0.9f;
					}
				}
			}else if (lLR==2){
				if (retAddSpeed>0){
					RunV.gRacRunRemindLeft[lHorseNo]=RunV.gRacRunRemindLeft[lHorseNo]+retAddSpeed;
					if (CheckLeftHorse(lHorseNo,10)==0) {
						lMove=lMove*0.9f;
					}
				}
			}
			if (RunV.gRacComputerControl[lHorseNo]==true){
				// Computer caps by gRacClass: class 8 is max minus 60 or 30, class 7 minus 70 or
				// 40 and class 6 minus 75 or 45 for power 1 or 2; other classes add no speed.
				// Player horses use max minus 30 for power 1 and the full max for power 2.
				switch (RunV.gRacClass){
				case 8:
					if (lPower==1){
						AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-60));
					}else{
						AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-30));
					}
					break;
				
				case 7:
					if (lPower==1){
						AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-70));
					}else{
						AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-40));
					}
					break;
				
				case 6:
					if (lPower==1){
						AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-75));
					}else{
						AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-45));
					}
					break;
				}
			}else{
				if (lPower==1){
					AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]-30));
				}else{
					AddSpeed(lHorseNo,lMove,(RunV.gRacRunCurMaxSpeed[lHorseNo]));
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the horse's 1-based race position: 1 plus the number of horses further along
	/// gRacRunHor, with a tie counted against the higher-numbered horse so positions stay unique.
	/// Horses 1, 2 and 3 at 500, 700 and 700 get positions 3, 1 and 2.
	/// </summary>
	public static int  SortHorseHOR (int lHorseNo){
		int retValue;
		int i;
		retValue=1;
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			if (lHorseNo!=i){
				if (RunV.gRacRunHor[lHorseNo]<RunV.gRacRunHor[i]){
					retValue=retValue+1;
				}else if ((RunV.gRacRunHor[lHorseNo]==RunV.gRacRunHor[i]) && (lHorseNo>i)){
					retValue=retValue+1;
				}
			}
		}
		return retValue;
	}
	
	/// <summary>
	/// Inverse of SortHorseHOR: finds the horse holding position lNo by ranking each horse in turn,
	/// which takes time quadratic in the field size; returns 1 when no horse holds that position.
	/// </summary>
	public static int  FindHorsePos (int lNo){
		int retValue;
		int i;
		
		retValue=1;
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			if (SortHorseHOR(i)==lNo){
				retValue=i;
				break;
			}
		}
		
		return retValue;
	}
	
	
	
	
	
	/// <summary>
	/// Fills race slot lHorseNo with a generated computer horse: marks it computer-controlled,
	/// clears owner, jockey and record fields, and draws speed, power, weight, running method and
	/// cap, body and sleeve values. The order matters: gRacHORPoint has to be set before CalHorseWT
	/// reads it, gRacHORRunningMethod before getRNDRMPos, and getRNDHorsePower before
	/// gRacHORTopPower is copied into gRacRunTopPower.
	/// </summary>
	public static void  getComputerHorse (int lHorseNo,int lClass,int lDistance){
		RunV.gRacComputerControl[lHorseNo]=true;
		RunV.gRacUserID[lHorseNo]=0;
		RunV.gRacUserJockeyID[lHorseNo]=0;
		RunV.gRacUserJockeyName[lHorseNo]="";
		RunV.gRacUserJockeyLevel[lHorseNo]=0;
		RunV.gRacUserJockeyGrade[lHorseNo]=0;
		RunV.gRacUserJockeyPer[lHorseNo]=0;
		RunV.gRacUserAction[lHorseNo]="";
		RunV.gRacUserActionPrev[lHorseNo]="";
		RunV.gRacUserLeftImageCount[lHorseNo]=0;
		RunV.gRacUserImagePrev[lHorseNo]=0;
		RunV.gRacHORID[lHorseNo]=0;
		RunV.gRacHORName[lHorseNo]="";
		
		// The points come from RunV.gRacClass; classes other than 6 to 9 leave gRacHORPoint as it
		// was.
		switch (RunV.gRacClass){
		case 8:
		case 9:
			RunV.gRacHORPoint[lHorseNo]=120;
			break;
		
		case 7:
			RunV.gRacHORPoint[lHorseNo]=96;
			break;
		
		case 6:
			RunV.gRacHORPoint[lHorseNo]=80;
			break;
		}
		
		RunV.gRacHORClass[lHorseNo]=RunV.gRacClass;
		RunV.gRacHORWT[lHorseNo]=CalHorseWT(lHorseNo);
		// Running method is drawn from 1 to 4, then a position from getRNDRMPos at grade 4.
		RunV.gRacHORRunningMethod[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*4))+1);
		RunV.gRacHORRMPos[lHorseNo]=getRNDRMPos(4,RunV.gRacHORRunningMethod[lHorseNo]);
		RunV.gRacHORDistance[lHorseNo]=RunV.gRacDistance;
		RunV.gRacHORMaxPower[lHorseNo]=getDefaultMaxPower(RunV.gRacDistance);
		getRNDHorseSpeed(lHorseNo,RunV.gRacClass);
		getRNDHorsePower(lHorseNo,RunV.gRacClass);
		RunV.gRacRunTopPower[lHorseNo]=RunV.gRacHORTopPower[lHorseNo];
		RunV.gRacHORGoodGreenDistance[lHorseNo]="";
		RunV.gRacHORGoodDirtDistance[lHorseNo]="";
		RunV.gRacHORGoodRaceNo[lHorseNo]="";
		RunV.gRacHORGreen[lHorseNo]=3;
		RunV.gRacHORDirt[lHorseNo]=3;
		RunV.gRacHORRain[lHorseNo]=2;
		RunV.gRacHORHR[lHorseNo]=1;
		RunV.gRacHORHair[lHorseNo]=0;
		RunV.gRacHORLeg[lHorseNo]=0;
		RunV.gRacHORHead[lHorseNo]=0;
		RunV.gRacHORHA[lHorseNo]=4;
		RunV.gRacHORHB[lHorseNo]=21;
		RunV.gRacHORHC[lHorseNo]=21;
		RunV.gRacHORHD[lHorseNo]=4;
		// Cap, body and sleeve are drawn independently from 1 up to gNoofHC.
		RunV.gRacUserCap[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*RunV.gNoofHC))+1);
		RunV.gRacUserBody[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*RunV.gNoofHC))+1);
		RunV.gRacUserSleeve[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*RunV.gNoofHC))+1);
		// Fixed values: age 4, and 100 for starting, control, turn, side push and accept-hit. A
		// turn value of 100 gives BallOut a factor of 0.5, a control of 100 puts HorseClick in its
		// smallest band, and an accept-hit of 100 gives a click flag of 30 in
		// CalHorseRunningValue.
		RunV.gRacHORAge[lHorseNo]=4;
		RunV.gRacHORStarting[lHorseNo]=100;
		RunV.gRacHORControl[lHorseNo]=100;
		RunV.gRacHORTurnRound[lHorseNo]=100;
		RunV.gRacHORBoomLR[lHorseNo]=100;
		RunV.gRacHORAcceptHit[lHorseNo]=100;
		RunV.gRacHORSex[lHorseNo]="M";
		RunV.gRacHORPeriod[lHorseNo]="10320";
		// getRNDWeight places the body weight inside the preferred band, which earns 1 extra max
		// speed in CalHorseRacingSpeedTopPower.
		getRNDWeight(lHorseNo);
		RunV.gRacHORTrain1[lHorseNo]=0;
		RunV.gRacHORNoofTrain1[lHorseNo]=(long)((Mathf.Floor(UnityEngine.Random.value*5))+1);
		RunV.gRacHORNoofTrain2[lHorseNo]=(long)((Mathf.Floor(UnityEngine.Random.value*5))+1);
		RunV.gRacHORAllowTrain[lHorseNo]=0;
		RunV.gRacHORBAllowTrain[lHorseNo]=0;
		RunV.gRacHORNoofRace[lHorseNo]=0;
		RunV.gRacHORNoofAPoint[lHorseNo]=0;
		RunV.gRacHORIntRace[lHorseNo]=0;
		RunV.gRacHORG1[lHorseNo]=0;
		RunV.gRacHORG2[lHorseNo]=0;
		RunV.gRacHORG3[lHorseNo]=0;
		RunV.gRacHORClass1[lHorseNo]=0;
		RunV.gRacHORFirst[lHorseNo]=0;
		RunV.gRacHORSecond[lHorseNo]=0;
		RunV.gRacHORThird[lHorseNo]=0;
		RunV.gRacHORFourth[lHorseNo]=0;
		RunV.gRacHORLost[lHorseNo]=0;
		RunV.gRacHORFatherID[lHorseNo]=0;
		RunV.gRacHORFather[lHorseNo]="";
		RunV.gRacHORMotherID[lHorseNo]=0;
		RunV.gRacHORMother[lHorseNo]="";
		RunV.gRacHORResultList[lHorseNo]="";
		RunV.gRacHORStatus[lHorseNo]=2;
	}
	
	/// <summary>
	/// Returns the carried weight for a horse; 126 is the neutral value. When gRacWT is 0 the
	/// weight is derived: class 6 adds gRacHORPoint minus 70 and class 7 adds gRacHORPoint minus
	/// 90, both clamped to 116–135; class 8 adds gRacHORG1, clamped to 126–135; other classes get
	/// 126. Class 7 with 96 points gives 132, and class 6 with 80 points gives 136, clamped to 135.
	/// A non-zero gRacWT is used as it is, except in class 7 session 2, where horses with 100 or
	/// more points add 3 per gRacHORG1 and 1 per gRacHORG2, capped at 135.
	/// </summary>
	public static int  CalHorseWT (int lHorseNo){
		int retValue;
		retValue=126;
		if (RunV.gRacWT==0){
			switch (RunV.gRacClass){
			case 6:
				if (RunV.gRacHORPoint[lHorseNo]==70){
					retValue=126;
				}else if (RunV.gRacHORPoint[lHorseNo]<70){
					retValue=126-(70-RunV.gRacHORPoint[lHorseNo]);
				}else{
					retValue=126+(RunV.gRacHORPoint[lHorseNo]-70);
				}
				if (retValue>135){
					retValue=135;
				}else if (retValue<116){
					retValue=116;
				}
				break;
			
			case 7:
				if (RunV.gRacHORPoint[lHorseNo]==90){
					retValue=126;
				}else if (RunV.gRacHORPoint[lHorseNo]<90){
					retValue=126-(90-RunV.gRacHORPoint[lHorseNo]);
				}else{
					retValue=126+(RunV.gRacHORPoint[lHorseNo]-90);
				}
				if (retValue>135){
					retValue=135;
				}else if (retValue<116){
					retValue=116;
				}
				break;
			
			case 8:
				retValue=126;
				retValue=retValue+RunV.gRacHORG1[lHorseNo];
				if (retValue>135){
					retValue=135;
				}else if (retValue<126){
					retValue=126;
				}
				break;
			}
		}else{
			switch (RunV.gRacClass){
			case 7:
				retValue=RunV.gRacWT;
				if ((RunV.gRacSession==2) && (RunV.gRacHORPoint[lHorseNo]>=100)){
					retValue=retValue+(RunV.gRacHORG1[lHorseNo]*3);
					retValue=retValue+RunV.gRacHORG2[lHorseNo];
					if (retValue>135) {
						retValue=135;
					}
				}
				break;
			
			default:
				retValue=RunV.gRacWT;
				break;
			}
		}
		
		return retValue;
	}
	
	/// <summary>
	/// Sets both the base and the current max speed to 972 plus floor(value*2), normally 0 or 1;
	/// every class branch uses the same range.
	/// </summary>
	public static void  getRNDHorseSpeed (int lHorseNo,int lClass){
		switch (lClass){
		case 8:
		case 9:
			RunV.gRacHORBMaxSpeed[lHorseNo]=(int)((972)+(Mathf.Floor(UnityEngine.Random.value*2)));
			break;
		
		case 7:
			RunV.gRacHORBMaxSpeed[lHorseNo]=(int)((972)+(Mathf.Floor(UnityEngine.Random.value*2)));
			break;
		
		default:
			RunV.gRacHORBMaxSpeed[lHorseNo]=(int)((972)+(Mathf.Floor(UnityEngine.Random.value*2)));
			break;
		}
		RunV.gRacHORMaxSpeed[lHorseNo]=RunV.gRacHORBMaxSpeed[lHorseNo];
	}
	
	/// <summary>
	/// Sets both the base and the current top power to 390, 380 or 370 for classes 8–9, 7 and the
	/// rest, plus floor(value*20), normally 0 to 19.
	/// </summary>
	public static void  getRNDHorsePower (int lHorseNo,int lClass){
		switch (lClass){
		case 8:
		case 9:
			RunV.gRacHORBTopPower[lHorseNo]=(int)((390)+(Mathf.Floor(UnityEngine.Random.value*20)));
			break;
		
		case 7:
			RunV.gRacHORBTopPower[lHorseNo]=(int)((380)+(Mathf.Floor(UnityEngine.Random.value*20)));
			break;
		
		default:
			RunV.gRacHORBTopPower[lHorseNo]=(int)((370)+(Mathf.Floor(UnityEngine.Random.value*20)));
			break;
		}
		RunV.gRacHORTopPower[lHorseNo]=RunV.gRacHORBTopPower[lHorseNo];
	}
	
	/// <summary>
	/// Draws a lower weight bound from 950 up to 1149 and an upper bound 50 to 200 above it, then
	/// sets the weight 10 above the lower bound, so it always lies inside the band. A lower bound
	/// of 1000 gives an upper bound of 1050 to 1200 and a weight of 1010.
	/// </summary>
	public static void  getRNDWeight (int lHorseNo){
		RunV.gRacHORBWeight1[lHorseNo]=(int)((950)+(Mathf.Floor(UnityEngine.Random.value*200)));
		RunV.gRacHORBWeight2[lHorseNo]=(int)((RunV.gRacHORBWeight1[lHorseNo]+50)+(Mathf.Floor(UnityEngine.Random.value*151)));
		RunV.gRacHORWeight[lHorseNo]=(RunV.gRacHORBWeight1[lHorseNo]+10);
	}
	
	
	
	/// <summary>
	/// Resets one horse's per-race run state and sets its starting speed figures. It must run after
	/// the horse's stats are set and after PrepareDistance, since it copies gRacControlLFStart.
	/// gRacHORMaxSpeed is reduced in place through CalMaxSpeedDependDistance, so a second call
	/// reduces it again. Each call also clears shared values such as gRacRunUserTime and the
	/// gRacHorHitWeatherRM fields.
	/// </summary>
	public static void  CalHorseRunningValue (int lHorseNo){
		
		RunV.gRacRunTempHor[lHorseNo]=0;
		RunV.gRacRunTempResult[lHorseNo]=0;
		RunV.gRacRunTempDiffTime[lHorseNo]=0;
		RunV.gRacRunTempActTime[lHorseNo]=0;
		RunV.gRacRunWinDistance[lHorseNo]=0;
		RunV.gRacRunFinish[lHorseNo]=false;
		RunV.gRacRunResult[lHorseNo]=0;
		RunV.gRacRunTime[lHorseNo]=0;
		RunV.gRacRunTime1[lHorseNo]=0;
		RunV.gRacRunTime2[lHorseNo]=0;
		RunV.gRacRunTime3[lHorseNo]=0;
		RunV.gRacRunTime4[lHorseNo]=0;
		RunV.gRacRunTime5[lHorseNo]=0;
		RunV.gRacRunTime6[lHorseNo]=0;
		RunV.gRacRunUserTime=0;
		RunV.gRacRunImageCount[lHorseNo]=0;
		RunV.gRacRunImageStr[lHorseNo]="";
		RunV.gRacUserAction[lHorseNo]="";
		RunV.gRacUserActionPrev[lHorseNo]="";
		RunV.gRacUserActionClick[lHorseNo]="";
		RunV.gRacUserActionLRClick[lHorseNo]=0;
		// The click flag is 10 plus 20 times gRacHORAcceptHit/100; an accept-hit of 100 gives 30.
		RunV.gRacUserActionClickFlag[lHorseNo]=(10+(20*(RunV.gRacHORAcceptHit[lHorseNo]/100)));
		RunV.gRacUserActionStopLR[lHorseNo]=0;
		// The distance cut uses the longer of the horse's own distance and the race distance; a
		// 1400 horse in a 2000 race loses the 2000 step of 40.
		if (RunV.gRacHORDistance[lHorseNo]<RunV.gRacDistance){
			RunV.gRacHORMaxSpeed[lHorseNo]=CalMaxSpeedDependDistance((int)RunV.gRacDistance,RunV.gRacHORMaxSpeed[lHorseNo]);
		}else{
			RunV.gRacHORMaxSpeed[lHorseNo]=CalMaxSpeedDependDistance((int)RunV.gRacHORDistance[lHorseNo],RunV.gRacHORMaxSpeed[lHorseNo]);
		}
		// The gate delay is drawn from 0 to 99 and also stored in gRacRunStoreGateDelate.
		RunV.gRacRunGateDelate[lHorseNo]=(int)((0)+(Mathf.Floor(UnityEngine.Random.value*100)));
		RunV.gRacRunStoreGateDelate[lHorseNo]=RunV.gRacRunGateDelate[lHorseNo];
		RunV.gRacRunLeftBoom[lHorseNo]=0;
		RunV.gRacRunRightBoom[lHorseNo]=0;
		RunV.gRacRunNoofBoom[lHorseNo]=0;
		RunV.gRacRunAvgSpeedCurPart[lHorseNo]=0;
		RunV.gRacRunAvgSpeedCount[lHorseNo]=0;
		RunV.gRacRunAvgSpeedFast1[lHorseNo]=0;
		RunV.gRacRunAvgSpeed1[lHorseNo]=0;
		RunV.gRacRunAvgSpeedFast2[lHorseNo]=0;
		RunV.gRacRunAvgSpeed2[lHorseNo]=0;
		RunV.gRacRunAvgSpeedFast3[lHorseNo]=0;
		RunV.gRacRunAvgSpeed3[lHorseNo]=0;
		RunV.gRacRunAvgSpeedFast4[lHorseNo]=0;
		RunV.gRacRunAvgSpeed4[lHorseNo]=0;
		RunV.gRacRunAvgSpeedFast5[lHorseNo]=0;
		RunV.gRacRunAvgSpeed5[lHorseNo]=0;
		RunV.gRacRunAvgSpeedFast6[lHorseNo]=0;
		RunV.gRacRunAvgSpeed6[lHorseNo]=0;
		RunV.gRacRunAvgPos1[lHorseNo]=0;
		RunV.gRacRunAvgPos2[lHorseNo]=0;
		RunV.gRacRunAvgPos3[lHorseNo]=0;
		RunV.gRacRunAvgPos4[lHorseNo]=0;
		RunV.gRacRunAvgPos5[lHorseNo]=0;
		RunV.gRacRunAvgPos6[lHorseNo]=0;
		RunV.gRacRunWind[lHorseNo]=0;
		RunV.gRacRunSpeedStatus1[lHorseNo]=0;
		RunV.gRacRunSpeedStatus2[lHorseNo]=0;
		RunV.gRacRunSpeedStatus3[lHorseNo]=0;
		RunV.gRacRunSpeedStatus4[lHorseNo]=0;
		RunV.gRacRunSpeedStatus5[lHorseNo]=0;
		RunV.gRacRunVerPos[lHorseNo]=0;
		RunV.gRacRunNoofStop[lHorseNo]=0;
		RunV.gRacRunRemindCount[lHorseNo]=0;
		RunV.gRacRunRemindSpeed[lHorseNo]=0;
		RunV.gRacRunRemindSpeedFlag[lHorseNo]=0;
		RunV.gRacRunRemindLeft[lHorseNo]=0;
		RunV.gRacRunRemindLeftFlag[lHorseNo]=0;
		RunV.gRacRunRemindRight[lHorseNo]=0;
		RunV.gRacRunRemindRightFlag[lHorseNo]=0;
		RunV.gRacRunRemindFrontNext[lHorseNo]=0;
		RunV.gRacRunRemindLeftNext[lHorseNo]=0;
		RunV.gRacRunRemindRightNext[lHorseNo]=0;
		RunV.gRacRunClickStop[lHorseNo]=0;
		RunV.gRacRunLast100Speed[lHorseNo]=0;
		RunV.gRacHorHitWeatherRM1=0;
		RunV.gRacHorHitWeatherRM2=0;
		RunV.gRacHorHitWeatherRM3=0;
		RunV.gRacHorHitWeatherRM4=0;
		// Computer horses get random offsets Adj1, Adj2 and Adj3, which ComputerControl subtracts
		// from max speed as targets in the opening, middle and late stretches; an AdjHit of 0 to
		// 4999 that delays full hitting; and a default hit side of 1 or 2. Adj3 is 125–135 for
		// methods 1 and 5, 115–125 for 2, 6 and 8, 105–115 for 3, 7, 9 and 10, and 95–105 for 4.
		if (RunV.gRacComputerControl[lHorseNo]==true){
			switch (RunV.gRacHORRunningMethod[lHorseNo]){
			case (1):
			case (5):
				RunV.gRacHorRunningMethodAdj1[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodAdj2[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*6));
				RunV.gRacHorRunningMethodAdj3[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodLeftMove[lHorseNo]=RunV.gRacControlLFStart;
				RunV.gRacHorRunningMethodPushPull[lHorseNo]=1;
				RunV.gRacHorRunningMethodAdjHit[lHorseNo]=Mathf.Floor(UnityEngine.Random.value*5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*2))+1);
				break;

			case (2):
			case (6):
			case (8):
				RunV.gRacHorRunningMethodAdj1[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodAdj2[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*6));
				RunV.gRacHorRunningMethodAdj3[lHorseNo]=(125-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodLeftMove[lHorseNo]=RunV.gRacControlLFStart;
				// gRacHorRunningMethodPushPull is mostly 1 for methods 2, 6 and 8 (2 about one
				// time in five), mostly 2 for 3, 7, 9 and 10 (1 about one time in five), and
				// mostly 2 for method 4 (1 about one time in eight).
				if (Mathf.Floor(UnityEngine.Random.value*5)==1){
					RunV.gRacHorRunningMethodPushPull[lHorseNo]=2;
				}else{
					RunV.gRacHorRunningMethodPushPull[lHorseNo]=1;
				}
				RunV.gRacHorRunningMethodAdjHit[lHorseNo]=Mathf.Floor(UnityEngine.Random.value*5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*2))+1);
				break;

			case (3):
			case (7):
			case (9):
			case (10):
				RunV.gRacHorRunningMethodAdj1[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodAdj2[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*6));
				RunV.gRacHorRunningMethodAdj3[lHorseNo]=(115-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodLeftMove[lHorseNo]=RunV.gRacControlLFStart;
				if (Mathf.Floor(UnityEngine.Random.value*5)==1){
					RunV.gRacHorRunningMethodPushPull[lHorseNo]=1;
				}else{
					RunV.gRacHorRunningMethodPushPull[lHorseNo]=2;
				}
				RunV.gRacHorRunningMethodAdjHit[lHorseNo]=Mathf.Floor(UnityEngine.Random.value*5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*2))+1);
				break;

			case (4):
				RunV.gRacHorRunningMethodAdj1[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodAdj2[lHorseNo]=(135-Mathf.Floor(UnityEngine.Random.value*6));
				RunV.gRacHorRunningMethodAdj3[lHorseNo]=(105-Mathf.Floor(UnityEngine.Random.value*11));
				RunV.gRacHorRunningMethodLeftMove[lHorseNo]=RunV.gRacControlLFStart;
				if (Mathf.Floor(UnityEngine.Random.value*8)==1){
					RunV.gRacHorRunningMethodPushPull[lHorseNo]=1;
				}else{
					RunV.gRacHorRunningMethodPushPull[lHorseNo]=2;
				}
				RunV.gRacHorRunningMethodAdjHit[lHorseNo]=Mathf.Floor(UnityEngine.Random.value*5000);
				RunV.gRacComputerDefaultHitLR[lHorseNo]=(int)((Mathf.Floor(UnityEngine.Random.value*2))+1);
				break;
			}
		}
		RunV.gRacHorTempClickRec[lHorseNo]="";
		RunV.gRacHorTempLastClickLR[lHorseNo]="";
		// Starting state: full current top power, speed 300 below max, the ceiling at max speed,
		// and power at gRacHORMaxPower.
		RunV.gRacRunCurTopPower[lHorseNo]=RunV.gRacRunTopPower[lHorseNo];
		RunV.gRacRunCurSpeed[lHorseNo]=(RunV.gRacHORMaxSpeed[lHorseNo]-300);
		RunV.gRacRunCurMaxSpeed[lHorseNo]=RunV.gRacHORMaxSpeed[lHorseNo];
		RunV.gRacRunCurPower[lHorseNo]=RunV.gRacHORMaxPower[lHorseNo];
	}
	
	/// <summary>
	/// Adjusts gRacHORMaxSpeed and gRacHORTopPower for the race from carried weight, body weight,
	/// preferences, track and weather. It reads the stored values and overwrites them, so each call
	/// stacks on the last. Carried weight above 126 costs up to 50 top power at 9 over; below 126
	/// it gains up to 30 at 10 under. A weight of 129 costs floor(50*3/9) = 16, and 120 gains
	/// floor(30*6/10) = 18.
	/// </summary>
	public static void  CalHorseRacingSpeedTopPower (int lHorseNo){
		int changeValue;
		int maxSpeed;
		float topPower;
		maxSpeed=RunV.gRacHORMaxSpeed[lHorseNo];
		topPower=RunV.gRacHORTopPower[lHorseNo];
		changeValue=RunV.gRacHORWT[lHorseNo]-126;
		if (changeValue>0){
			if (changeValue>9) {
				changeValue=9;
			}
			topPower=topPower-Mathf.Floor((50*(changeValue/9f)));
		}else if (changeValue<0){
			changeValue=126-RunV.gRacHORWT[lHorseNo];
			if (changeValue>10) {
				changeValue=10;
			}
			topPower=topPower+(Mathf.Floor((30*(changeValue/10f))));
		}
		// Body weight inside the band earns 1 max speed (3 when both bounds equal the weight);
		// more than 50 outside either bound costs 2; 1 to 50 outside changes nothing.
		if ((RunV.gRacHORWeight[lHorseNo]==RunV.gRacHORBWeight1[lHorseNo]) && (RunV.gRacHORWeight[lHorseNo]==RunV.gRacHORBWeight2[lHorseNo])){
			maxSpeed=maxSpeed+3;
		}else if ((RunV.gRacHORWeight[lHorseNo]>=RunV.gRacHORBWeight1[lHorseNo]) && (RunV.gRacHORWeight[lHorseNo]<=RunV.gRacHORBWeight2[lHorseNo])){
			maxSpeed=maxSpeed+1;
		}else if (RunV.gRacHORWeight[lHorseNo]<(RunV.gRacHORBWeight1[lHorseNo]-50)){
			maxSpeed=maxSpeed-2;
		}else if (RunV.gRacHORWeight[lHorseNo]>(RunV.gRacHORBWeight2[lHorseNo]+50)){
			maxSpeed=maxSpeed-2;
		}
		
		// Gains 20 top power when the race's running-method digit appears in the horse's digit
		// string (a positive PubF.inStr counts as found) and loses 20 otherwise; "234" with method
		// 3 gains 20.
		if (PubF.inStr(RunV.gRacHORBRunningMethod[lHorseNo],RunV.gRacHORRunningMethod[lHorseNo].ToString())>0){
			topPower=topPower+20;
		}else{
			topPower=topPower-20;
		}
		
		// The race number is zero-padded to two characters, so 5 becomes "05", before it is looked
		// up in gRacHORGoodRaceNo.
		if (PubF.inStr(RunV.gRacHORGoodRaceNo[lHorseNo],PubF.Right(("0"+(RunV.gRacNo)),2))>0){
			maxSpeed=maxSpeed+2;
			topPower=topPower+20;
		}
		
		if (RunV.gRacLand==1){
			// The distance preference matches the first two digits of the distance, so 1600 looks
			// for "16".
			if (PubF.inStr(RunV.gRacHORGoodGreenDistance[lHorseNo],PubF.Left(RunV.gRacDistance.ToString(),2))>0){
				maxSpeed=maxSpeed+1;
				topPower=topPower+10;
			}
		}else{
			if (PubF.inStr(RunV.gRacHORGoodDirtDistance[lHorseNo],PubF.Left(RunV.gRacDistance.ToString(),2))>0){
				maxSpeed=maxSpeed+1;
				topPower=topPower+10;
			}
		}
		// Land 1 adds gRacHORGreen directly; other lands map gRacHORDirt 1 to 4 to 1 to 4 extra
		// speed, and 4 also adds 30 top power.
		if (RunV.gRacLand==1) {
			maxSpeed=maxSpeed+RunV.gRacHORGreen[lHorseNo];
		}else{
			switch (RunV.gRacHORDirt[lHorseNo]){
			case 4:
				maxSpeed=maxSpeed+4;
				topPower=topPower+30;
				break;
			
			case 3:
				maxSpeed=maxSpeed+3;
				break;
			
			case 2:
				maxSpeed=maxSpeed+2;
				break;
			
			case 1:
				maxSpeed=maxSpeed+1;
				break;
			}
		}
		
		// Weather 4 costs 3 or 1 for rain values of 0 or less and 1; weather 5 and 6 cost 6, 4 or
		// 2 for rain values up to 2. This stacks with the general weather table below, so weather
		// 6 with rain 0 costs 6 and then 5 more.
		if (RunV.gRacWeather==4){
			if (RunV.gRacHORRain[lHorseNo]<=0) {
				maxSpeed=maxSpeed-3;
			}else if (RunV.gRacHORRain[lHorseNo]==1) {
				maxSpeed=maxSpeed-1;
			}
		}else if ((RunV.gRacWeather==5) || (RunV.gRacWeather==6)){
			if (RunV.gRacHORRain[lHorseNo]<=0) {
				maxSpeed=maxSpeed-6;
			}else if (RunV.gRacHORRain[lHorseNo]==1) {
				maxSpeed=maxSpeed-4;
			}else if (RunV.gRacHORRain[lHorseNo]==2) {
				maxSpeed=maxSpeed-2;
			}
		}
		
		// Gains 1 max speed when the horse's minimum and maximum distance both equal the race
		// distance.
		if (RunV.gRacDistance==RunV.gRacHORMinDistance[lHorseNo]){
			if (RunV.gRacDistance==RunV.gRacHORMaxDistance[lHorseNo]) {
				maxSpeed=maxSpeed+1;
			}
		}
		
		switch (RunV.gRacWeather){
		case 1:
			maxSpeed=maxSpeed+2;
			break;

		case 2:
			maxSpeed=maxSpeed+1;
			break;

		case 3:
			break;
		case 4:
			maxSpeed=maxSpeed-2;
			break;
		
		case 5:
			maxSpeed=maxSpeed-3;
			break;

		case 6:
			maxSpeed=maxSpeed-5;
			break;
		}
		
		
		// A horse with under 10 in gRacUserG1 gains 10, 20 or 30 top power at 3, 5 or 10 entries
		// in gRacUserNoofLostG1.
		if (RunV.gRacUserG1[lHorseNo]<10){
			if (RunV.gRacUserNoofLostG1[lHorseNo]>=10){
				topPower=topPower+30;
			}else if (RunV.gRacUserNoofLostG1[lHorseNo]>=5){
				topPower=topPower+20;
			}else if (RunV.gRacUserNoofLostG1[lHorseNo]>=3){
				topPower=topPower+10;
			}
		}
		
		RunV.gRacHORMaxSpeed[lHorseNo]=maxSpeed;
		RunV.gRacHORTopPower[lHorseNo]=(int)(topPower);
	}
	
	/// <summary>
	/// Appends one snapshot to the replay strings: times, then for each runner its position, lane,
	/// image number, current speed, max speed and wind, each followed by gSep. With no player horse
	/// (gRacUserControlHorse 0) the times are the race totals and gRacTime sections; otherwise they
	/// are the player horse's own times.
	/// </summary>
	public static void  StoreReplayStr (){
		int i;
		int j;
		// Rollover is decided by the length of the position string alone; once it passes 6000
		// characters all strings move to the next slot, except in the last slot, which keeps
		// growing.
		if (PubF.Len(RunV.gRacReplayHorStr[RunV.gRacReplayCount])>6000){
			if (RunV.gRacReplayCount<(RunV.gRacReplayHorStr.Length-1)){
				RunV.gRacReplayCount=RunV.gRacReplayCount+1;
			}
		}
		if (RunV.gRacReplayCount < RunV.gRacReplayHorStr.Length){
			if (RunV.gRacUserControlHorse==0){
				RunV.gRacReplayTime[RunV.gRacReplayCount]=(RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacTotalTime)+RunV.gSep);
				
				for (i=1; i<RunV.gRacTime.Length; i++){
					RunV.gRacReplayTime[RunV.gRacReplayCount]=(RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacTime[i])+RunV.gSep);
				}
			}else{
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunUserTime)+RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunTime1[RunV.gRacUserControlHorse])+RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunTime2[RunV.gRacUserControlHorse])+RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunTime3[RunV.gRacUserControlHorse])+RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunTime4[RunV.gRacUserControlHorse])+RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunTime5[RunV.gRacUserControlHorse])+RunV.gSep;
				RunV.gRacReplayTime[RunV.gRacReplayCount]=RunV.gRacReplayTime[RunV.gRacReplayCount]+(RunV.gRacRunTime6[RunV.gRacUserControlHorse])+RunV.gSep;
			}
			for (j=1; j<=RunV.gNoofRacingHorse; j++){
				RunV.gRacReplayHorStr[RunV.gRacReplayCount]=RunV.gRacReplayHorStr[RunV.gRacReplayCount]+(RunV.gRacRunHor[j])+RunV.gSep;
				RunV.gRacReplayVerStr[RunV.gRacReplayCount]=RunV.gRacReplayVerStr[RunV.gRacReplayCount]+(RunV.gRacRunVer[j])+RunV.gSep;
				RunV.gRacReplayImageNoStr[RunV.gRacReplayCount]=RunV.gRacReplayImageNoStr[RunV.gRacReplayCount]+(RunV.gRacRunImageNo[j])+RunV.gSep;
				RunV.gRacReplayCurSpeedStr[RunV.gRacReplayCount]=RunV.gRacReplayCurSpeedStr[RunV.gRacReplayCount]+(RunV.gRacRunCurSpeed[j])+RunV.gSep;
				RunV.gRacReplayMaxSpeedStr[RunV.gRacReplayCount]=RunV.gRacReplayMaxSpeedStr[RunV.gRacReplayCount]+(RunV.gRacHORMaxSpeed[j])+RunV.gSep;
				RunV.gRacReplayWind[RunV.gRacReplayCount]=RunV.gRacReplayWind[RunV.gRacReplayCount]+(RunV.gRacRunWind[j])+RunV.gSep;
			}
		}
	}
	
	/// <summary>
	/// Resets race clocks, replay buffers and starting positions before a run. gRacMode 7 skips
	/// everything except the countdown fields and zeroing gRacNoofComputerHorse, so in that mode
	/// the computer count stays 0 and positions and replay data are kept.
	/// </summary>
	public static void  InitRunVariable (){
		int i;
		
		RunV.gRacTempResult=0;
		RunV.gRacCountDown=1;
		RunV.gRacDelateCountDown=10;
		RunV.gRacNoofComputerHorse=0;
		if (RunV.gRacMode!=7){
			RunV.gRacTotalTime=0;
			for (i=1; i<RunV.gRacTime.Length; i++){
				RunV.gRacTime[i]=0;
			}
			RunV.gRacTimeStatus=0;
			RunV.gRacReplayCount=1;
			for (i=1; i<RunV.gRacReplayTime.Length; i++){
				RunV.gRacReplayTime[i]="";
				RunV.gRacReplayHorStr[i]="";
				RunV.gRacReplayVerStr[i]="";
				RunV.gRacReplayImageNoStr[i]="";
				RunV.gRacReplayCurSpeedStr[i]="";
				RunV.gRacReplayMaxSpeedStr[i]="";
				RunV.gRacReplayWind[i]="";
			}
			
			// Runners with gRacUserID 0 are counted as computer horses. Each horse starts at
			// gRacRunHor 0 and gRacRunVer 96*(stand number - 1) + 200, so stand 3 gives 392.
			for (i=1; i<=RunV.gNoofRacingHorse; i++){
				if (RunV.gRacUserID[i]==0) {
					RunV.gRacNoofComputerHorse=RunV.gRacNoofComputerHorse+1;
				}
				RunV.gRacRunHor[i]=0;
				RunV.gRacRunVer[i]=(96*(RunV.gRacRunStandNo[i]-1))+200;
				RunV.gRacRunLastHor[i]=0;
				RunV.gRacRunLastVer[i]=0;
				RunV.gRacRunLastSpeed[i]=0;
				RunV.gRacRunNetworkCount[i]=0;
				RunV.gRacRunTempHor[i]=RunV.gRacRunHor[i];
				RunV.gRacRunTempVer[i]=RunV.gRacRunVer[i];
				RunV.gRacRunImageNo[i]=1;
			}
		}
	}
	
	/// <summary>
	/// Builds the track markers in gRacRunHor units, where the finish is gRacDistance*100. Lands 1
	/// and 3 then derive the stage markers used by ComputerControl and CalFrontMove, the round
	/// windows used by ReduceSpeedRound, and the gRacControlLF window, which starts 12000 before
	/// gRacRoundDistance[4] and ends at it. Land 2 sets only the first and last markers. On land 1
	/// at 1600 the finish is 160000, gRacRunDistance[3] is 80000, gRacRunDistance[4] is 115000, and
	/// the window runs from 103000 to 115000.
	/// </summary>
	public static void  PrepareDistance (){
		int i;
		
		// gRacFirstDistance[i] lies i*10000 after the start and gRacLastDistance[i] lies i*10000
		// before the finish, for i from 1 to 10.
		for (i=1; i<=10; i++){
			RunV.gRacFirstDistance[i]=10000*i;
			RunV.gRacLastDistance[i]=(RunV.gRacDistance*100)-(10000*i);
		}
		switch (RunV.gRacLand){
		case 1:
			RunV.gRacRunDistance[1]=RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2]=RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3]=RunV.gRacLastDistance[8];
			RunV.gRacRunDistance[4]=RunV.gRacLastDistance[4]-5000;
			// The round windows are measured back from the finish: the last curve ends 45000
			// (44500 on dirt) before it and is one half-round long, and the earlier curve sits a
			// further 50000 (49000 on dirt) back.
			RunV.gRacRoundDistance[1]=(RunV.gRacDistance*100)-((45000+RunV.gRunGrassHalfRoundLenght)+50000+RunV.gRunGrassHalfRoundLenght);
			RunV.gRacRoundDistance[2]=(RunV.gRacDistance*100)-((45000+RunV.gRunGrassHalfRoundLenght)+50000);
			RunV.gRacRoundDistance[3]=(RunV.gRacDistance*100)-(45000+RunV.gRunGrassHalfRoundLenght);
			RunV.gRacRoundDistance[4]=(RunV.gRacDistance*100)-45000;
			RunV.gRacControlLFStart=RunV.gRacRoundDistance[4]-12000;
			RunV.gRacControlLFEnd=RunV.gRacRoundDistance[4];
			break;
		
		case 2:
			break;

		case 3:
			RunV.gRacRunDistance[1]=RunV.gRacFirstDistance[2];
			RunV.gRacRunDistance[2]=RunV.gRacFirstDistance[4];
			RunV.gRacRunDistance[3]=RunV.gRacLastDistance[8];
			RunV.gRacRunDistance[4]=RunV.gRacLastDistance[4]-4450;
			RunV.gRacRoundDistance[1]=(RunV.gRacDistance*100)-((44500+RunV.gRunDirtHalfRoundLenght)+49000+RunV.gRunDirtHalfRoundLenght);
			RunV.gRacRoundDistance[2]=(RunV.gRacDistance*100)-((44500+RunV.gRunDirtHalfRoundLenght)+49000);
			RunV.gRacRoundDistance[3]=(RunV.gRacDistance*100)-(44500+RunV.gRunDirtHalfRoundLenght);
			RunV.gRacRoundDistance[4]=(RunV.gRacDistance*100)-44500;
			RunV.gRacControlLFStart=RunV.gRacRoundDistance[4]-12000;
			RunV.gRacControlLFEnd=RunV.gRacRoundDistance[4];
			break;
		}
	}
	
	/// <summary>
	/// Returns a horizontal display offset for the horse's current image number from a fixed table;
	/// image numbers not listed get the default of 215, and several image numbers share each value.
	/// </summary>
	public static long  CalDispHor (int lHorseNo){
		long retHor;
		retHor=215;
		
		switch (RunV.gRacRunImageNo[lHorseNo]){
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
				retHor=215;
				break;
					
			case 9:
			case 89:
			case 97:
				retHor=221;
				break;
					
			case 10:
			case 90:
			case 98:
				retHor=219;
				break;
					
			case 11:
			case 91:
			case 99:
				retHor=216;
				break;
					
			case 12:
			case 92:
			case 100:
				retHor=211;
				break;

			case 13:
			case 93:
			case 101:
				retHor=208;
				break;
					
			case 14:
			case 94:
			case 102:
				retHor=210;
				break;
					
			case 15:
			case 95:
			case 103:
				retHor=214;
				break;
					
			case 16:
			case 96:
			case 104:
				retHor=218;
				break;
					
			case 17:
			case 25:
			case 33:
			case 41:
			case 73:
			case 81:
				retHor=222;
				break;

			case 18:
			case 26:
			case 34:
			case 42:
			case 74:
			case 82:
				retHor=221;
				break;
					
			case 19:
			case 27:
			case 35:
			case 43:
			case 75:
			case 83:
				retHor=218;
				break;
					
			case 20:
			case 28:
			case 36:
			case 44:
			case 76:
			case 84:
				retHor=209;
				break;
					
			case 21:
			case 29:
			case 37:
			case 45:
			case 77:
			case 85:
				retHor=200;
				break;
					
			case 22:
			case 30:
			case 38:
			case 46:
			case 78:
			case 86:
				retHor=205;
				break;
					
			case 23:
			case 31:
			case 39:
			case 47:
			case 79:
			case 87:
				retHor=217;
				break;
					
			case 24:
			case 32:
			case 40:
			case 48:
			case 80:
			case 88:
				retHor=221;
				break;

			case 49:
				retHor=225;
				break;
					
			case 50:
				retHor=223;
				break;
					
			case 51:
				retHor=221;
				break;
					
			case 52:
				retHor=218;
				break;
					
			case 53:
				retHor=214;
				break;

			case 54:
				retHor=216;
				break;
					
			case 55:
				retHor=219;
				break;
					
			case 56:
				retHor=223;
				break;
					
			case 57:
			case 65:
				retHor=221;
				break;

			case 58:
			case 66:
				retHor=219;
				break;
					
			case 59:
			case 67:
				retHor=216;
				break;
					
			case 60:
			case 68:
				retHor=211;
				break;
					
			case 61:
			case 69:
				retHor=208;
				break;

			case 62:
			case 70:
				retHor=210;
				break;
					
			case 63:
			case 71:
				retHor=214;
				break;
					
			case 64:
			case 72:
				retHor=218;
				break;
		}
		
		return retHor;
	}
	
	/// <summary>
	/// Fills gRacRunSortHor and gRacRunSortVer with horse numbers ordered by gRacRunHor and by
	/// gRacRunVer, largest first. Both are bubble sorts run side by side in one outer loop, and the
	/// strict comparison keeps equal horses in number order. gRacRunHor values of 500, 700 and 600
	/// for horses 1 to 3 give the order 2, 3, 1.
	/// </summary>
	public static void  SortHorse (){
		int i;
		int j;
		float tempHor;
		float tempVer;
		
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			RunV.gRacRunSortHor[i]=i;
			RunV.gRacRunSortVer[i]=i;
		}
		
		// After pass i the i largest values sit at the end of the unsorted range, so each inner
		// pass can stop i places earlier.
		for (i=1; i<=RunV.gNoofRacingHorse; i++){
			for (j=1; j<=(RunV.gNoofRacingHorse-i); j++){
				if (RunV.gRacRunHor[RunV.gRacRunSortHor[j]]<RunV.gRacRunHor[RunV.gRacRunSortHor[j+1]]){
					tempHor=RunV.gRacRunSortHor[j+1];
					RunV.gRacRunSortHor[j+1]=RunV.gRacRunSortHor[j];
					RunV.gRacRunSortHor[j]=(int)tempHor;
				}
			}
			for (j=1; j<=(RunV.gNoofRacingHorse-i); j++){
				if (RunV.gRacRunVer[RunV.gRacRunSortVer[j]]<RunV.gRacRunVer[RunV.gRacRunSortVer[j+1]]){
					tempVer=RunV.gRacRunSortVer[j+1];
					RunV.gRacRunSortVer[j+1]=RunV.gRacRunSortVer[j];
					RunV.gRacRunSortVer[j]=(int)tempVer;
				}
			}
		}
	}
	
}
