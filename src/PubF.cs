/*
 * Static helpers shared by the game, kept in static fields and called without an instance.
 * PlatformSetup fills the device flags once at start. ATop, ALeft, AHeight and AWidth map values
 * from a 960x640 layout to the current screen, and ARect and the drawing and text helpers build on
 * them. The hit-test helpers keep button repeat state in static fields between calls. The 1-based
 * string helpers underpin getData, TimeToNumber, the number encoding tied to the device identifier
 * and the UTF-8 text format. The texture helpers edit pixel arrays, then call Apply.
 */
using UnityEngine;

[System.Serializable]
public class PubF : MonoBehaviour {
	/// <summary>
	/// Set by PlatformSetup: 1 for Android below 1024 pixels wide, 2 for Android 1024 or wider, 3
	/// for other non-iOS platforms; left unchanged on iOS.
	/// </summary>
	public static int  gDevice;
	public static bool gIOSDevice;
	public static int  gDisplaySize;
	public static int  gDisplayHML;
	/// <summary>
	/// Repeat state for isButton: the id of the last button hit, the time built up on it, and its
	/// repeat stage from 1 to 4.
	/// </summary>
	public static string  gButLastStr;
	public static float  gButInterval;
	public static int  gButStatus;
	/// <summary>
	/// Last id reported by isButtonUp; it is never cleared here.
	/// </summary>
	public static string gButUpLastStr;
	public static string gDeviceID;
/// <summary>
/// Call once before gDevice or gIOSDevice are read; it also turns off multitouch and sets
/// Screen.sleepTimeout to 0.
/// </summary>
public static void  PlatformSetup (){
	int lSleepTimeout;
	
		Input.multiTouchEnabled = false;
		gIOSDevice=false;
		lSleepTimeout = 0;
		Screen.sleepTimeout = lSleepTimeout;
		if (Application.platform == RuntimePlatform.IPhonePlayer){
			gIOSDevice=true;
			Application.runInBackground = false;
		}else if (Application.platform == RuntimePlatform.Android){//android
			
			if (Screen.width>=1024) gDevice=2;	//tablet
			else  gDevice=1;					//mob
			Application.runInBackground = false;
		}else{	//window
			gDevice=3;//window
			Application.runInBackground = true;
		}
}
/// <summary>
/// Maps a value from a 640-high layout to the current screen height, e.g. 320 on a 1080-high screen
/// gives 540; AHeight does the same, and ALeft and AWidth use 960 against the width.
/// </summary>
public static float ATop(float lValue){
	if (Screen.height!=640){
		return (lValue/640)*Screen.height;
	}else{
		return lValue;
	}
}
public static float ALeft(float lValue){
	if (Screen.width!=960){
		return (lValue/960)*Screen.width;
	}else{
		return lValue;
	}
}
public static float AHeight(float lValue){
	if (Screen.height!=640){
		return (lValue/640)*Screen.height;
	}else{
		return lValue;
	}
}
public static float AWidth(float lValue){
	if (Screen.width!=960){
		return (lValue/960)*Screen.width;
	}else{
		return lValue;
	}
}
/// <summary>
/// True when the point is strictly inside the rect, with auto-repeat keyed by lButCurStr: a new id
/// fires at once, the same id fires again once more than 800, 1600 and 2400 units of lTimeElapsed
/// have built up, then on every call. Points outside leave the state untouched, so coming back to
/// the same button resumes its stage.
/// </summary>
public static bool  isButton ( Rect lRect, float lMX, float lMY,string lButCurStr,float lTimeElapsed){
	bool lRtn;//Temp
	
	lRtn = false;	
	if (lMX>lRect.xMin && lMX<lRect.xMax && lMY>lRect.yMin && lMY<lRect.yMax){
		if (gButLastStr!=lButCurStr){
			gButLastStr=lButCurStr;
			gButInterval=0;
			gButStatus=1;
			lRtn=true;
		}else if (gButStatus==1){
			if (gButInterval>800){
				lRtn=true;
				gButStatus=2;
			}
		}else if (gButStatus==2){
			if (gButInterval>1600){
				lRtn=true;
				gButStatus=3;			
			}
		}else if (gButStatus==3){
			if (gButInterval>2400){
				// Stage 4 and above ignore the interval, so this reset has no effect on later
				// calls.
				gButInterval=0;
				lRtn=true;
				gButStatus=4;
			}
		}else if (gButStatus>=4 ){
			lRtn=true;
		}
		// Added after the checks, so this call's time counts toward the next threshold.
		gButInterval=gButInterval+lTimeElapsed;
	}
	return lRtn;
}
/// <summary>
/// Strict bounds, so a point exactly on an edge is outside; isMouseOver behaves the same.
/// </summary>
public static bool  isButtonArea ( Rect lRect, float lMX, float lMY){
	bool lRtn;//Temp
	
	lRtn = false;	
	if (lMX>lRect.xMin && lMX<lRect.xMax && lMY>lRect.yMin && lMY<lRect.yMax){
		lRtn=true;
	}
	return lRtn;
}
/// <summary>
/// Fires once per id while inside the rect; the same id fires again only after a different id has
/// been hit.
/// </summary>
public static bool  isButtonUp ( Rect lRect, float lMX, float lMY,string lButUpCurStr,float lTimeElapsed){
	bool lRtn;//Temp
	
	lRtn = false;	
	if (lMX>lRect.xMin && lMX<lRect.xMax && lMY>lRect.yMin && lMY<lRect.yMax){
		if (gButUpLastStr!=lButUpCurStr){
			gButUpLastStr=lButUpCurStr;
			lRtn=true;
		}else{
			lRtn=false;
		}
	}
	return lRtn;
}
public static bool  isMouseOver ( Rect lRect, float lMX, float lMY){
	bool lRtn;//Temp
	
	lRtn = false;	
	if (lMX>lRect.xMin && lMX<lRect.xMax && lMY>lRect.yMin && lMY<lRect.yMax){
		lRtn=true;
	}	
	return lRtn;
}
/// <summary>
/// Reads fixed 1-based positions: minutes at 1-2, seconds at 4-5, two digits at 7-8 times 10, one
/// digit at 10. "01:02:34:5" gives 60000 + 2000 + 340 + 5 = 62345. Under 10 characters leaves a
/// field empty and double.Parse throws.
/// </summary>
public static long  TimeToNumber ( string lTime){
	long lRtn;
	long lSec;
	long lMil;
	int lDiv;
	int lMod;
	
	
	lRtn=(long)(double.Parse(Mid(lTime,1,2))*60000);
	lSec=(long)(double.Parse(Mid(lTime,4,2))*1000);
	lDiv=(int)(double.Parse(Mid(lTime,7,2)) *10);
	lMod=(int)(double.Parse(Mid(lTime,10,1) ));
	return lRtn + lSec + lDiv + lMod;
}
/// <summary>
/// Returns the point lDistance short of lSecondVec on the line from lFirstVec, e.g. (0,0,0) to
/// (10,0,0) with 3 gives (7,0,0); a value above the distance lands past lFirstVec.
/// </summary>
public static Vector3 MovePointBetweenVector ( Vector3 lFirstVec, Vector3 lSecondVec, long lDistance){
    float lDist = Vector3.Distance ( lFirstVec, lSecondVec ); // calculate distance
    return new Vector3(){x = ( lSecondVec.x -lFirstVec.x ) * ( lDist - lDistance ) / lDist + lFirstVec.x,y = ( lSecondVec.y -lFirstVec.y ) * ( lDist - lDistance ) / lDist + lFirstVec.y,z = ( lSecondVec.z -lFirstVec.z ) * ( lDist - lDistance ) / lDist + lFirstVec.z}; // calculate x,y and z at distance given;
}
/// <summary>
/// Last lPos characters, clamped to the length; null or empty gives "". Right("0"+7,2) gives "07".
/// </summary>
public static string  Right ( string lStr,int lPos){
	string lRtn;//Temp
	
	lRtn="";
	if (lStr!=null && lStr!=""){
		if (lPos>lStr.Length){
			lPos=lStr.Length;	
		}
		if (lStr.Length>0){
			lRtn=lStr.Substring (lStr.Length-lPos,lPos);	
		}
	}
	return lRtn;
}
/// <summary>
/// First lPos characters, clamped to the length; null or empty gives "".
/// </summary>
public static string  Left ( string lStr, int lPos){
string lRtn;//Temp

	lRtn="";
	if (lStr!=null && lStr!=""){
		if (lPos>lStr.Length){
			lPos=lStr.Length;	
		}
		if (lStr.Length>0){
			lRtn=lStr.Substring (0,lPos);
		}
	}
	return lRtn;
}

/// <summary>
/// Returns the text before the first lDelimitor and the rest after it; ("ab,cd,ef", ",") gives
/// {"ab", "cd,ef"}. Without the delimiter both parts are "", dropping the input.
/// </summary>
public static string[] getData ( string lData, string lDelimitor){
	string lField;
	if (inStr(lData,lDelimitor)>0){
		lField=Left( lData, inStr(lData,lDelimitor) -1);
		lData=Right(lData,Len(lData)-inStr(lData,lDelimitor)-(Len(lDelimitor)-1));	
	}else{
		lField="";
		lData="";
	}
	return new string[]{lField,lData};
}

/// <summary>
/// 1-based position of the first match, matching Mid; -1 means not found or a null or empty
/// argument, so callers test for a value above 0.
/// </summary>
public static int  inStr ( string lStr,string lDelimitor){
int lRtn;//Temp

	lRtn=-1;
	if (lStr!=null && lDelimitor!=null && lStr!="" && lDelimitor!=""){
		lRtn = lStr.IndexOf(lDelimitor);
		if (lRtn>=0) lRtn++;
	}
	return lRtn;
}
/// <summary>
/// Null or empty gives 0.
/// </summary>
public static int  Len ( string lStr){
int lRtn;//Temp

	lRtn=0;
	if (lStr!=null && lStr!=""){
		lRtn = lStr.Length;
	}	
	return lRtn;
}
/// <summary>
/// Takes lNoofChar characters from 1-based lStart, cut at the string's end; a start outside 1 to
/// Length gives "". Mid("hello",4,5): 5 exceeds 5-4, so it becomes 2, giving "lo".
/// </summary>
public static string  Mid ( string lStr, int lStart, int lNoofChar){
string lRtn;//Temp
	
	lRtn="";
	if (lStr!=null && lStr!="" && lStart>=1 && lStart<=lStr.Length){
		if (lNoofChar> lStr.Length-lStart){
			lNoofChar=lStr.Length-(lStart-1);
		}
		lRtn = lStr.Substring(lStart-1,lNoofChar);
	}
	return lRtn;
}

/// <summary>
/// Scales by 10 to the power lDigit, rounds, scales back: Round(3.14159f,2) gives 3.14. Only lDigit
/// 0 to 5 set a scale.
/// </summary>
public static float  Round ( float lValue,int lDigit){
	float lRtn;//Temp
	float lDiv = 0;
	
	lRtn=0;
	lRtn=lValue;
	switch (lDigit){
		case 0:{lDiv=1;break;}
		case 1:{lDiv=10;break;}
		case 2:{lDiv=100;break;}
		case 3:{lDiv=1000;break;}
		case 4:{lDiv=10000;break;}
		case 5:{lDiv=100000;break;}			
	}
	lRtn = lRtn * lDiv;
	lRtn = Mathf.Round(lRtn);
	lRtn = lRtn / lDiv;	
	return lRtn;
}
/// <summary>
/// Reads index 0, so the string must not be empty.
/// </summary>
public static int  Asc ( string lStr){
	char lChar;
	lChar = lStr[0];
	return System.Convert.ToInt32(lChar);
}
public static char  Chr ( int lAscii){
	return System.Convert.ToChar(lAscii);
}
/// <summary>
/// Multiplies lData by the last two digits of the first identifier character's code, then by the
/// last two digits of the last character's code plus lRndNo, and adds the full first code. Codes 65
/// and 57 with lRndNo 3: 10*65=650, 650*60=39000, plus 65 gives 39065. A factor of 00 is skipped in
/// both directions.
/// </summary>
public static string  gEncodeData ( long lData,int lRndNo){
	int lFirstEnCode;
	int lLastEnCode;
	string lFirstEnCodeStr;
	long lLastEnCodeNo;
	long lDataNo;
	
	// Read on every call, so values only decode with gDecodeData on the same device.
	gDeviceID = SystemInfo.deviceUniqueIdentifier;//Encryption, do not change it
	lFirstEnCode=Asc ( Mid(gDeviceID,1,1));
	lLastEnCode=Asc( Mid(gDeviceID,gDeviceID.Length,1));
	lFirstEnCodeStr=Right("0" + lFirstEnCode, 2);
	lLastEnCodeNo=(long) double.Parse(Right("0" +lLastEnCode, 2));
	lDataNo=lData;
	if (double.Parse( lFirstEnCodeStr)>0)	lDataNo= (long)(lDataNo * double.Parse(lFirstEnCodeStr));
	if (lLastEnCodeNo>0)	lDataNo=lDataNo * (lLastEnCodeNo+lRndNo);
	return ( lFirstEnCode + lDataNo).ToString();
}
public static long  gDecodeData ( string lEncodeData,int lRndNo){ //convert data number
	int lFirstEnCode;
	int lLastEnCode;
	string lFirstEnCodeStr;
	long lLastEnCodeNo;
	long lRtn;
	
	gDeviceID = SystemInfo.deviceUniqueIdentifier;//Encryption, do not change it
	lFirstEnCode=Asc ( Mid(gDeviceID,1,1));
	lLastEnCode=Asc( Mid(gDeviceID,gDeviceID.Length,1));
	lFirstEnCodeStr=Right("0" + lFirstEnCode, 2);
	lLastEnCodeNo=(long) double.Parse(Right("0" +lLastEnCode, 2));
	// Undoes gEncodeData in reverse order with the same lRndNo: 39065-65=39000, /60=650, /65=10.
	// Integer division truncates anything not produced that way.
	lRtn=(long) (double.Parse(lEncodeData)-lFirstEnCode);
	if (lLastEnCodeNo>0)	lRtn = lRtn / (lLastEnCodeNo+lRndNo);
	if (double.Parse(lFirstEnCodeStr)>0) lRtn=(long) (lRtn / double.Parse(lFirstEnCodeStr)) ;
	return lRtn;
}
/// <summary>
/// Draws lTex2 over lTex1 with its lower-left at (lLeft, lBottom), rows counted from the bottom,
/// clipped at lTex1's right and top. Opaque pixels replace, partly transparent ones blend and
/// become opaque, fully transparent ones are skipped. Nothing changes unless lTex1 has at least as
/// many pixels; lTex1 is changed in place.
/// </summary>
public static Texture2D  CombineTex ( Texture2D lTex1,  Texture2D lTex2,int lLeft, int lBottom){
	int lSrcPos;
	int lTagPos;
	int x;
	int y;
	float lAlpha;
	Color[] lTexColors1;
	Color[] lTexColors2;
	
	lTexColors1=lTex1.GetPixels();
	lTexColors2=lTex2.GetPixels();
	if (lTexColors1.Length>= lTexColors2.Length){		
		for (y=0;y<lTex2.height && y+lBottom<lTex1.height;y++){
			for (x=0;x<lTex2.width && x+lLeft<lTex1.width;x++){
				lSrcPos=x+(y*lTex2.width);
				lTagPos=(x+lLeft)+((y+lBottom)*lTex1.width);
				if (lTexColors2[lSrcPos].a==1){
					lTexColors1[lTagPos]=lTexColors2[lSrcPos];
				}else if (lTexColors2[lSrcPos].a >0){
					// Source alpha 0.25 keeps 75% of the base and adds 25% of the source.
					lAlpha=1-lTexColors2[lSrcPos].a;
					lTexColors1[lTagPos].r = lTexColors1[lTagPos].r * lAlpha + lTexColors2[lSrcPos].r * lTexColors2[lSrcPos].a;
					lTexColors1[lTagPos].g = lTexColors1[lTagPos].g * lAlpha + lTexColors2[lSrcPos].g * lTexColors2[lSrcPos].a;
					lTexColors1[lTagPos].b = lTexColors1[lTagPos].b * lAlpha + lTexColors2[lSrcPos].b * lTexColors2[lSrcPos].a;
					lTexColors1[lTagPos].a = 1;
				}
			}
		}
		lTex1.SetPixels(lTexColors1);
		lTex1.Apply();		
	}
	return lTex1;
}
/// <summary>
/// Resizes lTex1 to lTex2's size when they differ, then copies every pixel; lTex1 is changed in
/// place and returned.
/// </summary>
public static Texture2D  CopyTex ( Texture2D lTex1, Texture2D lTex2){
	int i;
	Color[] lTexColors1;
	Color[] lTexColors2;
	
	
	if (lTex1.width!=lTex2.width || lTex1.height!=lTex2.height){
		lTex1.Resize (lTex2.width,lTex2.height); 
	}
	
	lTexColors1=lTex1.GetPixels();
	lTexColors2=lTex2.GetPixels();
	for (i=0;i<lTexColors1.Length;i++){
		lTexColors1[i]=lTexColors2[i];		
	}
	lTex1.SetPixels(lTexColors1);
	lTex1.Apply();		
	
	return lTex1;
}


/// <summary>
/// Subtracts lColor's red, green and blue from each pixel, clamping at 0 and keeping alpha, so the
/// texture only gets darker.
/// </summary>
public static Texture2D  TexAddcolor ( Texture2D lTex1, Color lColor){
	int i;
	int x;
	int y;
	Color[] lTexColors1;
	
	lTexColors1=lTex1.GetPixels();
	for (y=0;y<lTex1.height;y++){
		for (x=0;x<lTex1.width;x++){
			i=x+(y*lTex1.width);
			lTexColors1[i].r=lTexColors1[i].r - lColor.r;
			lTexColors1[i].g=lTexColors1[i].g - lColor.g;
			lTexColors1[i].b=lTexColors1[i].b - lColor.b;
			if (lTexColors1[i].r<0) lTexColors1[i].r=0;
			if (lTexColors1[i].g<0) lTexColors1[i].g=0;
			if (lTexColors1[i].b<0) lTexColors1[i].b=0;
		}
	}
	lTex1.SetPixels(lTexColors1);
	lTex1.Apply();		
	
	return lTex1;
}
/// <summary>
/// Draws a square sized by the texture height, centred on (lLeft, lTop) in layout units and rotated
/// about it. One 360 is taken off, e.g. 370 returns 10.
/// </summary>
public static float  DrawTextureRotate ( Texture lTexture,int lLeft,int lTop, float lAngle){//using fix 960:640 display;
	
	if (lAngle >=360){
			lAngle=lAngle-360;
	}
	lLeft=(int) ALeft(lLeft);
	lTop=(int) ATop(lTop);
	GUIUtility.RotateAroundPivot(lAngle, new Vector2(lLeft,lTop));
	GUI.DrawTexture(new Rect( (lLeft - ATop(lTexture.height)/2) , (lTop-ATop(lTexture.height)/2) , AHeight(lTexture.height) , AHeight(lTexture.height)),lTexture,ScaleMode.StretchToFill,true,0);
	// Rotating back about the same pivot restores GUI.matrix for later drawing.
	GUIUtility.RotateAroundPivot(lAngle*-1, new Vector2(lLeft,lTop));
	return lAngle;
}







/// <summary>
/// Unparseable, null or empty text gives 0 instead of throwing.
/// </summary>
public static double  Val ( string lStr){
	try{
		return double.Parse(lStr);
	}catch{
		return 0 ;
	}	
}
/// <summary>
/// Parses as double, then truncates toward zero: "3.9" gives 3; bad input gives 0.
/// </summary>
public static int  ValInt ( string lStr){
	int lRtn;//Temp
	
	lRtn=0;
	try{
		lRtn=(int)double.Parse(lStr);
		return lRtn ;
	}catch{
		return lRtn ;
	}
}
public static long  ValLong ( string lStr){
	long lRtn;//Temp
	
	lRtn=0;
	try{
		lRtn=(long)double.Parse(lStr);
		return lRtn ;
	}catch{
		return lRtn ;
	}
}
/// <summary>
/// Floors, so -2.5 gives -3, unlike the truncating casts in ValInt.
/// </summary>
public static float  Int ( object lValue){
	return Mathf.Floor(System.Convert.ToSingle(lValue));
}
public static string  CStr ( System.Object lVal){
	return lVal.ToString();
}


// retrun the correct character
public static string  gUTF8ToStr ( string lUTF8Str){
	string lRtn;//Temp
	int i;
	
	try{
	lRtn="";
	// Reads what gStrToUTF8 writes: the byte count minus one, a space, three digits per byte, then
	// the RunV.gUTF8 marker; the loop runs to the count inclusive. Overwrites RunV.gGDArr. Text
	// without the marker comes back unchanged; any exception gives "".
	if (inStr(lUTF8Str,RunV.gUTF8)>0){
		RunV.gGDArr=getData(lUTF8Str," ");
		lUTF8Str=RunV.gGDArr[1];
		var lChars= new byte[(int)Val(RunV.gGDArr[0])+1];
		for (i=0;i<=(int)Val(RunV.gGDArr[0]);i++){
			lChars[i]=(byte) Val(Mid(lUTF8Str,(i*3)+1,3));
		}
		lRtn=System.Text.Encoding.UTF8.GetString (lChars);
	}else{
		lRtn=lUTF8Str;
	}
	return lRtn;
	}catch{
		return "";
	}
}

// retrun the correct string
public static string  gStrToUTF8 ( string lStr){
	string lRtn;//Temp
	int i;
	
	try{
		var lChars = System.Text.Encoding.UTF8.GetBytes (lStr);
		lRtn="";
		if (lChars.Length>0){
			// "Hi" gives "1 072105" followed by RunV.gUTF8; empty input gives "" with no marker.
			lRtn= (lChars.Length-1).ToString() + " ";			
			for (i=0;i<lChars.Length;i++){
				lRtn= lRtn  + Right("000" + lChars[i],3);
			}
			lRtn= lRtn + RunV.gUTF8;
		}
		return lRtn;
	}catch{
		return "";
	}						
}
//to check it is English or not
public static bool  CheckisEnglish ( string lStr){
	int i;
	int lKey;
	bool isEng;
	
	isEng=true;
	// True only if every character is printable ASCII, codes 32 to 126; an empty string gives
	// true.
	for (i=0;i<lStr.Length;i++){
		lKey= lStr[i];
		if (lKey<32 || lKey>126){
			isEng=false;
			break;				
		}		
	}	
	return isEng;
}
public static void  DrawSimpleTexture ( Texture lTexture,int lLeft, int lTop){
	// Uses the texture's pixel size as layout units, scaled through ARect.
	GUI.DrawTexture(ARect( lLeft,lTop, lTexture.width, lTexture.height),lTexture,ScaleMode.StretchToFill,true,0);
}
public static void  DrawText ( string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio,float lHeightRatio, Color lColor, Color lDefaultColor, int lAlignment ){
	// Scales GUI.matrix by the ALeft/ATop-mapped ratios and divides the rect by the raw ratios, so
	// positions end up in layout units. lAlignment is a TextAnchor as int, e.g. 4 is MiddleCenter;
	// afterwards matrix, alignment and color are reset.
	GUI.color = lColor;
	GUI.skin.label.alignment =(TextAnchor) lAlignment;
	GUI.matrix=Matrix4x4.Scale (new Vector3( ALeft(lWidthRatio),ATop(lHeightRatio),1));
	GUI.Label ( new Rect(lLeft/lWidthRatio,lTop/lHeightRatio,lWidth/lWidthRatio,lHeight/lHeightRatio),lText);
	GUI.matrix=Matrix4x4.Scale (new Vector3( 1,1,1));
	GUI.skin.label.alignment =TextAnchor.MiddleCenter;		
	GUI.color = lDefaultColor;
}
public static void  DrawText2 ( string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio,float lHeightRatio, Color lColor, Color lDefaultColor, int lAlignment ){
	// Raw ratios in the matrix leave positions in screen pixels, and the alignment is not reset.
	GUI.color = lColor;
	GUI.skin.label.alignment =(TextAnchor) lAlignment;
	GUI.matrix=Matrix4x4.Scale (new Vector3( lWidthRatio,lHeightRatio,1));
	GUI.Label ( new Rect(lLeft/lWidthRatio,lTop/lHeightRatio,lWidth/lWidthRatio,lHeight/lHeightRatio),lText);
	GUI.matrix=Matrix4x4.Scale (new Vector3( 1,1,1));
	GUI.color = lDefaultColor;
}

public static void  DrawText_Scroll ( string lText, int lLeft, int lTop, int lWidth, int lHeight, float lWidthRatio,float lHeightRatio,float ScrollStart, Color lColor, Color lDefaultColor, int lAlignment ){
	GUI.color = lColor;
	GUI.skin.label.alignment =(TextAnchor) lAlignment;
	GUI.matrix=Matrix4x4.Scale (new Vector3( ALeft(lWidthRatio),ATop(lHeightRatio),1));
	// Position and size come out as the layout-mapped values, with ScrollStart taken off the top
	// in screen pixels; alignment is not reset.
	GUI.Label ( new Rect(ALeft(lLeft)/ALeft(lWidthRatio),(ATop(lTop)-ScrollStart)/ATop(lHeightRatio),AWidth(lWidth)/AWidth(lWidthRatio),AHeight(lHeight)/AHeight(lHeightRatio)),lText);
	GUI.matrix=Matrix4x4.Scale (new Vector3( 1,1,1));
	GUI.color = lDefaultColor;
}
public static Rect  ARect ( int lLeft, int lTop, int lWidth, int lHeight){
	return new Rect(ALeft(lLeft),ATop(lTop),AWidth(lWidth),AHeight(lHeight));
}


/// <summary>
/// 1 to 12 give three-letter names; anything else returns null.
/// </summary>
public static string  getMonthStr ( int lMonth){
string lRtn;//Temp
	
	lRtn=null;
	switch (lMonth){
		case 1:{lRtn="Jan";break;}
		case 2:{lRtn="Feb";break;}
		case 3:{lRtn="Mar";break;}
		case 4:{lRtn="Apr";break;}
		case 5:{lRtn="May";break;}
		case 6:{lRtn="Jun";break;}
		case 7:{lRtn="Jul";break;}
		case 8:{lRtn="Aug";break;}
		case 9:{lRtn="Sep";break;}
		case 10:{lRtn="Oct";break;}
		case 11:{lRtn="Nov";break;}
		case 12:{lRtn="Dec";break;}			
	}
	return lRtn;
}
public static void  SaveTextureToFile ( Texture2D lTex, string lPath){
		
  // Writes the PNG bytes to lPath, creating or overwriting the file.
  var _bytes = lTex.EncodeToPNG();
  var _file = System.IO.File.Open(lPath, System.IO.FileMode.Create);
  var _binary = new System.IO.BinaryWriter(_file);
  _binary.Write(_bytes);
  _binary.Close();
  _file.Close();		

}
}
