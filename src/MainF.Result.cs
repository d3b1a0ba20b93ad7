/*
 * Handles the end of a race and the frame-by-frame work around it. It plays back recorded runs by
 * consuming one value per horse from separator-joined strings, and it ramps running, crowd and
 * background sound volumes from horse positions. It settles the bets into winnings and level
 * progress, which are saved through MenuF's INI methods. It also keeps shadows and hoof marks on
 * the horses' transforms, and draws the results screen with animated payouts and a sliding skip
 * screen. RacingResult_Start must run before Draw_RacingResult, because the draw method reads and
 * counts down the totals, Q pair and level fields that the start method sets.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Reads one replay frame, at index gRacReplayCount. For each field, the code parses element 0
	/// from PubF.getData as the value for the current horse and writes element 1 back as the
	/// remaining text. Each frame string therefore shrinks by one value per horse, and the loop
	/// consumes exactly gNoofRacingHorse values from every field string.
	/// </summary>
	public virtual void  getReplayRunningValue ()
	{
		int horse;
		// An empty string at the current index means that frame was used up, so the index moves
		// forward, but never past the last slot of lRunReplayHorStr.
		if( lRunReplayHorStr[ RunV.gRacReplayCount ]== string.Empty )
		{
			if(( RunV.gRacReplayCount< lRunReplayHorStr.Length-1) ){ RunV.gRacReplayCount++;}
		}
		// If the string is still empty after the advance (the last slot was reached, or the next
		// one is also empty), the replay is over and the photo is requested instead.
		if( lRunReplayHorStr[ RunV.gRacReplayCount ]!= string.Empty )
		{
			horse=1;
			// Horses are numbered from 1, so slot 0 of every per-horse array is not filled here.
			while( horse<= RunV.gNoofRacingHorse )
			{
				RunV.gGDArr= PubF.getData( lRunReplayHorStr[ RunV.gRacReplayCount ],RunV.gSep);
				RunV.gRacRunHor[ horse ]= ((float)(double.Parse( RunV.gGDArr[ 0 ])));
				lRunReplayHorStr[ RunV.gRacReplayCount ]=RunV.gGDArr[ 1 ];
				RunV.gGDArr= PubF.getData( lRunReplayVerStr[ RunV.gRacReplayCount ],RunV.gSep);
				RunV.gRacRunVer[ horse ]= ((float)(double.Parse( RunV.gGDArr[ 0 ])));
				lRunReplayVerStr[ RunV.gRacReplayCount ]=RunV.gGDArr[ 1 ];
				RunV.gGDArr= PubF.getData( lRunReplayImageNoStr[ RunV.gRacReplayCount ],RunV.gSep);
				// The image entry is kept as text with the separator appended again, unlike the
				// other fields, which are parsed into numbers.
				RunV.gRacRunImageStr[ horse ]=RunV.gGDArr[ 0 ]+RunV.gSep;
				lRunReplayImageNoStr[ RunV.gRacReplayCount ]=RunV.gGDArr[ 1 ];
				RunV.gGDArr= PubF.getData( lRunReplayCurSpeedStr[ RunV.gRacReplayCount ],RunV.gSep);
				RunV.gRacRunCurSpeed[ horse ]= ((float)(double.Parse( RunV.gGDArr[ 0 ])));
				lRunReplayCurSpeedStr[ RunV.gRacReplayCount ]=RunV.gGDArr[ 1 ];
				RunV.gGDArr= PubF.getData( lRunReplayMaxSpeedStr[ RunV.gRacReplayCount ],RunV.gSep);
				// Max speed is stored as an int, so any fraction in the recorded value is
				// truncated.
				RunV.gRacHORMaxSpeed[ horse ]= ((int)(double.Parse( RunV.gGDArr[ 0 ])));
				lRunReplayMaxSpeedStr[ RunV.gRacReplayCount ]=RunV.gGDArr[ 1 ];
				horse++;
			}
			// The photo is shown once the horse held in gRacRunSortHor[3] reaches (gRacDistance +
			// 20) * 100 run units. For example, a distance of 1200 gives a threshold of 122000.
			if( !(RunV.gRacRunHor[ RunV.gRacRunSortHor[ 3 ]]<((RunV.gRacDistance +20 )*100)) ) lShowPhoto= true ;
		}else { lShowPhoto= true ; }
	}

	/// <summary>
	/// Chooses the horse whose position drives the crowd sound, then adjusts lRunningSoundVolume
	/// once per call. That one volume field is shared by the running loop, the crowd loops and the
	/// mode-6 background music.
	/// </summary>
	public virtual void  SoundControl ()
	{
		// The user-controlled horse takes priority. With no viewer focus (0), the horse in
		// gRacRunSortHor[1] is used; otherwise the focused horse is used.
		if( RunV.gRacUserControlHorse >0 ) lLastPeopleSoundHorNo= RunV.gRacUserControlHorse ;
		else if( lRunViewerFocusHorse ==0 ) lLastPeopleSoundHorNo= RunV.gRacRunSortHor[ 1 ];
		else           lLastPeopleSoundHorNo= lRunViewerFocusHorse ;
		// Race sounds play only outside mode 6, with sound enabled, and once gRacStatus has
		// reached 8.
		if( (RunV.gRacMode !=6) && (SoundF.gSoundOpen ==true )         && (RunV.gRacStatus >=8 ) )
		{
			if( RunV.gRacUserControlHorse ==0 )
			{
				if( lRunningSoundUpDown==1 )
				{
					// The volume ramps by 0.1 per 1000 units of gTimeElapsed. With gTimeElapsed at
					// 20 it rises 0.002 per call, and it snaps to 0.1 once it reaches that cap.
					if( lRunningSoundVolume>=0.1f ) lRunningSoundVolume= 0.1f ;else        lRunningSoundVolume+= 0.1f * RunV.gTimeElapsed * 0.001f;
				}
				else
				{
					// When fading down, the volume can overshoot below 0 for one call before the
					// else branch sets it back to exactly 0.
					if( lRunningSoundVolume>0 ) lRunningSoundVolume-= 0.1f * RunV.gTimeElapsed * 0.001f;
					else              lRunningSoundVolume= 0 ;
				}
				SoundF.SoundPlay( 1 ,SoundF.AudHorseRun, lRunningSoundVolume ,true );
			}
			// Between gRacRunDistance[4] and the finish line (gRacDistance * 100), the crowd
			// swells by 0.2 per 1000 elapsed units, up to 0.6. This overrides whatever the
			// running-sound block just set.
			if( RunV.gRacRunHor[ lLastPeopleSoundHorNo ]>=RunV.gRacRunDistance[ 4 ]
				&& RunV.gRacRunHor[ lLastPeopleSoundHorNo ]<=RunV.gRacDistance *100 )
			{
				if( lRunningSoundVolume>=0.6f ) lRunningSoundVolume= 0.6f ;
				else                  lRunningSoundVolume+= 0.2f * RunV.gTimeElapsed * 0.001f;
				SoundF.SoundPlay( 2 ,SoundF.AudPeople1, lRunningSoundVolume ,true );
				SoundF.SoundPlay( 0, SoundF.AudPeople4 ,lRunningSoundVolume ,true );
			}
			else if( RunV.gRacRunHor[ lLastPeopleSoundHorNo ]> RunV.gRacDistance *100 )
			{
				// Past the finish, the volume drops by 0.4 per 1000 elapsed units. The crowd loops
				// are re-issued only while it is above 0, so the volume can keep going negative
				// with no further calls.
				lRunningSoundVolume-= 0.4f * RunV.gTimeElapsed * 0.001f;
				if( lRunningSoundVolume>0 ) 
				{
					SoundF.SoundPlay( 2 ,SoundF.AudPeople1, lRunningSoundVolume ,true );
					SoundF.SoundPlay( 0 ,SoundF.AudPeople4, lRunningSoundVolume ,true );
				}
			}
		}
		else if( ((RunV.gRacMode ==6)                     && (SoundF.gSoundOpen ==true)) )
		{
			// In mode 6, the background track holds at 0.3 until the chosen horse passes the
			// finish, then fades. gRacGroup greater than 0 selects BG3 over BG2.
			if( RunV.gRacRunHor[ lLastPeopleSoundHorNo ]> RunV.gRacDistance *100 )
			{
				lRunningSoundVolume-= 0.4f * RunV.gTimeElapsed * 0.001f;
				// This check uses >= 0, so a volume of exactly 0 is still passed to SoundPlay
				// once.
				if( lRunningSoundVolume>=0 )
				{
					if( RunV.gRacGroup >0 ) SoundF.SoundPlay( 1 ,SoundF.AudRunningBG3, lRunningSoundVolume ,true );
					else                    SoundF.SoundPlay( 1 ,SoundF.AudRunningBG2, lRunningSoundVolume ,true );
				}
			}
			else
			{
				lRunningSoundVolume= 0.3f ;
				if( RunV.gRacGroup >0 ) SoundF.SoundPlay( 1 ,SoundF.AudRunningBG3, lRunningSoundVolume ,true );
				else                    SoundF.SoundPlay( 1 ,SoundF.AudRunningBG2, lRunningSoundVolume ,true );
			}
		}
	}

	/// <summary>
	/// Computes this race's payout and level change, and updates the persisted records, once per
	/// result. The l* fields set here are what Draw_RacingResult animates toward.
	/// </summary>
	public virtual void  RacingResult_Start ()
	{
		lTimeCount= 0;
		// This is the delay, in gTimeElapsed units, before Draw_RacingResult starts counting out
		// credits.
		lTimeStartPaid= 1000;
		lUserTotalWin= 0 ;
		lUserTotalQ= 0 ;
		lSoundChannel= 0 ;
		lFinishStep= 1;
		// The quinella pair is ordered low number first, so gBetQPay and gBetQBet are indexed
		// [lower, higher]. For example, a finish of 5 then 2 gives lQNo1 = 2 and lQNo2 = 5.
		if( RunV.gRacRunResult[ 1 ]>RunV.gRacRunResult[ 2 ] )
		{
			lQNo1= RunV.gRacRunResult[ 2 ];
			lQNo2= RunV.gRacRunResult[ 1 ];
		}
		else
		{
			lQNo1= RunV.gRacRunResult[ 1 ];
			lQNo2= RunV.gRacRunResult[ 2 ];
		}
		// The win return is the winner's pay rate times the stake on that horse. The Q return at
		// the next step works the same way on the ordered pair.
		lUserTotalWin= ((long)( BetF.gBetWinPay[ RunV.gRacRunResult[ 1 ]] *BetF.gBetWinBet[ RunV.gRacRunResult[ 1 ]] ));
		lUserTotalWin= ((long)( Mathf.Floor(((float)( lUserTotalWin ))) ));
		lUserTotalQ= ((long)( BetF.gBetQPay[ lQNo1, lQNo2 ]*BetF.gBetQBet[ lQNo1, lQNo2 ] ));
		lUserTotalQ= ((long)( Mathf.Floor(((float)( lUserTotalQ ))) ));
		// lUserTotalTemp is the amount the results screen counts down one credit at a time.
		lUserTotalTemp= lUserTotalWin+lUserTotalQ;
		lUserTotalCount= 0 ;
		// Records are loaded first, so the counters below are changed from their stored values.
		MenuF.getRecordFromINI();
		// Stats, level and top-20 are updated only when the user staked something on win or Q.
		if( BetF.gBetTotalWin +BetF.gBetTotalQ >0 )
		{
			MenuF.getRecordTop20FromINI();
			MenuF.gRecordNoofRace++;
			// Only the net difference is recorded: profit goes to TotalWin, and loss goes to
			// TotalLost. A return equal to the stakes changes neither.
			if( BetF.gBetTotalWin +BetF.gBetTotalQ <lUserTotalWin +lUserTotalQ ) MenuF.gRecordTotalWin+= ((long)( lUserTotalWin +lUserTotalQ -(BetF.gBetTotalWin +BetF.gBetTotalQ) )) ;
			else if( BetF.gBetTotalWin +BetF.gBetTotalQ > lUserTotalWin +lUserTotalQ ) MenuF.gRecordTotalLost+= ((long)( BetF.gBetTotalWin +BetF.gBetTotalQ -(lUserTotalWin +lUserTotalQ) )) ;
			float levelGain;
			levelGain= lUserTotalWin +lUserTotalQ -(BetF.gBetTotalWin +BetF.gBetTotalQ);
			lOldLevel= MenuF.gRecordLevel;
			lOldLevelPer= MenuF.gRecordLevelPer;
			if( levelGain!=0 )
			{
				// The net result is divided by a divisor that grows with the current level, giving
				// percentage points. For example, at level 5 a net gain of 400 becomes 400 / 20 =
				// 20 points.
				if(lOldLevel <= 2){levelGain= levelGain /10;}
				else if(lOldLevel <= 9){levelGain= levelGain /20;}
				else if(lOldLevel <=19){levelGain= levelGain /30;}
				else if(lOldLevel <=29){levelGain= levelGain /40;}
				else if(lOldLevel <=39){levelGain= levelGain /50;}
				else if(lOldLevel <=49){levelGain= levelGain /60;}
				else if(lOldLevel <=59){levelGain= levelGain /70;}
				else if(lOldLevel <=69){levelGain= levelGain /80;}
				else if(lOldLevel <=79){levelGain= levelGain /90;}
				else if(lOldLevel <=89){levelGain= levelGain /100;}
				else if(lOldLevel <=99){levelGain= levelGain /110;}
				else if(lOldLevel <=109){levelGain= levelGain /130;}
				else if(lOldLevel <=119){levelGain= levelGain /150;}
				else if(lOldLevel <=129){levelGain= levelGain /170;}
				else if(lOldLevel <=139){levelGain= levelGain /190;}
				else                   {levelGain= levelGain /210;}
			}
			else          {levelGain= 0 ;}
			// Rounded to one decimal place, the same step the result screen animates in.
			levelGain= PubF.Round( levelGain, 1);
			if( levelGain >=0 )       lUpDownPer= 1 ;
			else                lUpDownPer= 2 ;
			lNewLevelPer= lOldLevelPer +levelGain;
			lNewLevel= lOldLevel;
			lCurLevel= lOldLevel;
			lCurLevelPer= lOldLevelPer;
			lLevelUpCredits= 0 ;
			lCurLevelUpCredits= 0 ;
			if(lUpDownPer ==1)
			{
				// Each full 100% carries into a new level and adds a bonus of 500, 1000 or 2000
				// credits by the level reached. For example, 90% plus a gain of 130 gives 220%,
				// which is two levels up with 20% left.
				while( lNewLevelPer>=100.0f )
				{
					lNewLevelPer-= 100.0f ;
					lNewLevel++;
					if(lNewLevel <=39){lLevelUpCredits+= 500 ;}
					else if(lNewLevel<=99){lLevelUpCredits+= 1000 ;}
					else                  {lLevelUpCredits+= 2000 ;}
				}
			}
			else if( lUpDownPer ==2 )
			{
				// A result of exactly 0 also drops a level. For example, 10% minus 10 becomes 0,
				// which turns into the previous level at 100%.
				while( lNewLevelPer<=0 )
				{
					lNewLevelPer+= 100.0f ;
					lNewLevel--;
				}
			}
			// Level and percentage never go below zero.
			if( lNewLevel<0 )
			{
				lNewLevel= 0 ;
				lNewLevelPer= 0 ;
			}
			lNewLevelPer= PubF.Round( lNewLevelPer, 1);
			MenuF.gRecordLevel= lNewLevel;
			MenuF.gRecordLevelPer= PubF.Round( lNewLevelPer, 1);
			MenuF.SaveRecordToINI();
			// Slot 20 is compared as the entry to beat. The table is saved and reloaded before the
			// Q check reads slot 20 again.
			if( lUserTotalWin >MenuF.gRecordTopWin[ 20 ] )
			{
				MenuF.gRecordTopType[ 20 ]= 1 ;
				MenuF.gRecordTopPay[ 20 ]= BetF.gBetWinPay[ RunV.gRacRunResult[ 1 ]];
				MenuF.gRecordTopBet[ 20 ]= ((long)( BetF.gBetWinBet[ RunV.gRacRunResult[ 1 ]] ));
				MenuF.gRecordTopWin[ 20 ]= lUserTotalWin;
				MenuF.SaveRecordTop20ToINI();
				MenuF.getRecordTop20FromINI();
			}
			// The Q payout is compared against slot 20 as it stands after the win check, which may
			// already hold this race's win.
			if( lUserTotalQ >MenuF.gRecordTopWin[ 20 ] )
			{
				MenuF.gRecordTopType[ 20 ]= 2 ;
				MenuF.gRecordTopPay[ 20 ]= BetF.gBetQPay[ lQNo1, lQNo2 ];
				MenuF.gRecordTopBet[ 20 ]= ((long)( BetF.gBetQBet[ lQNo1, lQNo2 ] ));
				MenuF.gRecordTopWin[ 20 ]= lUserTotalQ;
				MenuF.SaveRecordTop20ToINI();
			}
		}
	}

	/// <summary>
	/// Moves the horse's shadow to the horse's pose each call, and cycles through shadow frames 1
	/// to 5 while the horse has run a positive distance.
	/// </summary>
	public virtual void  Draw_HorseShadow ( int  lHorseNo )
	{
		int frameTime;
		if( RunV.gRacRunHor[ lHorseNo ]>0 )
		{
			// Higher current speed picks a shorter frame time, from 200 at 990 or more up to 400
			// below 975, so the shadow animates faster.
			if(RunV.gRacRunCurSpeed[lHorseNo] >= 990.0f){frameTime= 200;}
			else if(RunV.gRacRunCurSpeed[lHorseNo] >= 985.0f){frameTime= 250;}
			else if(RunV.gRacRunCurSpeed[lHorseNo] >= 980.0f){frameTime= 300;}
			else if(RunV.gRacRunCurSpeed[lHorseNo] >= 975.0f){frameTime= 350;}
			else                                            {frameTime= 400;}
			lShadowInterval[ lHorseNo ]+= RunV.gTimeElapsed;
			if( lShadowInterval[ lHorseNo ]>frameTime )
			{
				lShadowCount[ lHorseNo ]= lShadowCount[ lHorseNo ] +1;
				if( lShadowCount[ lHorseNo ]>5 ) lShadowCount[ lHorseNo ]= 1;
				// Subtracting rather than zeroing keeps the leftover time. For example, an
				// accumulated 230 with a frame time of 200 advances one frame and keeps 30. At
				// most one frame advances per call.
				lShadowInterval[ lHorseNo ]-= frameTime;
			}
			ObjHorseShadow[ lHorseNo ].renderer.material.mainTexture = TexHorse_Shadow[ lShadowCount[ lHorseNo ]];
		}
		var posX= RunV.gRunHorse[ lHorseNo ].transform.position.x;
		var shadowPosX= ObjHorseShadow[ lHorseNo ].transform.position;
		shadowPosX.x = posX;
		ObjHorseShadow[ lHorseNo ].transform.position= shadowPosX;
		// The shadow sits 0.01 above the horse's y.
		var posY = RunV.gRunHorse[ lHorseNo ].transform.position.y +0.01f;
		var shadowPosY= ObjHorseShadow[ lHorseNo ].transform.position;
		shadowPosY.y = posY;
		ObjHorseShadow[ lHorseNo ].transform.position= shadowPosY;
		var posZ = RunV.gRunHorse[ lHorseNo ].transform.position.z;
		var shadowPosZ= ObjHorseShadow[ lHorseNo ].transform.position;
		shadowPosZ.z = posZ;
		ObjHorseShadow[ lHorseNo ].transform.position= shadowPosZ;
		// The quaternion is copied one component at a time. After all four (x, y, z, w) are set,
		// the shadow's rotation equals the horse's.
		var rotX = RunV.gRunHorse[ lHorseNo ].transform.rotation.x;
		var shadowRotX= ObjHorseShadow[ lHorseNo ].transform.rotation;
		shadowRotX.x = rotX;
		ObjHorseShadow[ lHorseNo ].transform.rotation= shadowRotX;
		var rotY= RunV.gRunHorse[ lHorseNo ].transform.rotation.y;
		var shadowRotY= ObjHorseShadow[ lHorseNo ].transform.rotation;
		shadowRotY.y = rotY;
		ObjHorseShadow[ lHorseNo ].transform.rotation= shadowRotY;
		var rotZ= RunV.gRunHorse[ lHorseNo ].transform.rotation.z;
		var shadowRotZ= ObjHorseShadow[ lHorseNo ].transform.rotation;
		shadowRotZ.z = rotZ;
		shadowRotZ.w = RunV.gRunHorse[ lHorseNo ].transform.rotation.w;
		ObjHorseShadow[ lHorseNo ].transform.rotation= shadowRotZ;
	}

	/// <summary>
	/// Drops a hoof mark each time the horse has advanced at least 250 run units since the last
	/// mark. The marks reuse a ring of 30 objects per horse.
	/// </summary>
	public virtual void  Draw_FootHole ( int  lHorseNo )
	{
		bool placeHole;
		placeHole= true ;
		// The reference position advances whenever 250 units have passed, even if the check after
		// this one then suppresses the mark.
		if( RunV.gRacRunHor[ lHorseNo ] - lOldHorseHor[ lHorseNo ] < 250.0f ) placeHole= false ;
		else{ lOldHorseHor[ lHorseNo ]= RunV.gRacRunHor[ lHorseNo ];}
		// With no user-controlled horse, no marks are placed beyond 2500 units past the finish.
		if( (RunV.gRacUserControlHorse ==0)         && RunV.gRacRunHor[ lHorseNo ]>0
		  && RunV.gRacRunHor[ lHorseNo ]> RunV.gRacDistance *100+2500 ) placeHole= false ;
		if( placeHole ==true )
		{
			lHorseHoleCur[ lHorseNo ]= lHorseHoleCur[ lHorseNo ] +1;
			// Slots run from 1 to 30, so the 31st mark overwrites the first.
			if( lHorseHoleCur[ lHorseNo ]>30 ) lHorseHoleCur[ lHorseNo ]= 1;
			var posX= RunV.gRunHorse[ lHorseNo ].transform.position.x;
			var holePosX= ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.position;
			holePosX.x = posX;
			ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.position= holePosX;
			var posY= RunV.gRunHorse[ lHorseNo ].transform.position.y +0.01f;
			var holePosY= ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.position;
			holePosY.y = posY;
			ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.position= holePosY;
			// z is pulled back by floor(Random.value * 5) / 10, which is 0 to 0.4 in steps of 0.1
			// (0.5 only when value is exactly 1). This scatters the marks.
			var posZ= RunV.gRunHorse[ lHorseNo ].transform.position.z- Mathf.Floor(UnityEngine.Random.value*5)/10;
			var holePosZ= ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.position;
			holePosZ.z = posZ;
			ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.position= holePosZ;
			var rotX = RunV.gRunHorse[ lHorseNo ].transform.rotation.x;
			var holeRotX= ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.rotation;
			holeRotX.x = rotX;
			ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.rotation= holeRotX;
			var rotY = RunV.gRunHorse[ lHorseNo ].transform.rotation.y;
			var holeRotY= ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.rotation;
			holeRotY.y = rotY;
			ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.rotation= holeRotY;
			var rotZ = RunV.gRunHorse[ lHorseNo ].transform.rotation.z;
			var holeRotZ= ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.rotation;
			holeRotZ.z = rotZ;
			holeRotZ.w = RunV.gRunHorse[ lHorseNo ].transform.rotation.w;
			ObjFootHole[ lHorseNo, lHorseHoleCur[ lHorseNo ]].transform.rotation= holeRotZ;
		}
	}

	/// <summary>
	/// Draws the results screen each frame and advances the payout animation. The animation runs in
	/// phases tracked by lFinishStep: 1 counts out winnings, 2 moves the level bar, 3 pays level-up
	/// credits, and 4 means done.
	/// </summary>
	public virtual void  Draw_RacingResult ()
	{
		// The photo is drawn first, without alpha, and the result overlay goes on top with alpha
		// blending.
		GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), TexPhoto, ScaleMode.StretchToFill ,false ,0 );
		GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ), TexResult, ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 152 ), PubF.ATop( 92 ), PubF.AWidth( 32 ), PubF.AHeight( 32 ) ), TexBetW_no[ RunV.gRacRunResult[ 1 ]], ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 152 ), PubF.ATop( 207 ), PubF.AWidth( 32 ), PubF.AHeight( 32 ) ), TexBetW_no[ RunV.gRacRunResult[ 2 ]], ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 152 ), PubF.ATop( 322 ), PubF.AWidth( 32 ), PubF.AHeight( 32 ) ), TexBetW_no[ RunV.gRacRunResult[ 3 ]], ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 191 ), PubF.ATop( 432 ), PubF.AWidth( 32 ), PubF.AHeight( 32 ) ), TexResultNo[ RunV.gRacRunResult[ 1 ]], ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 172 ), PubF.ATop( 490 ), PubF.AWidth( 32 ), PubF.AHeight( 32 ) ), TexResultNo[ RunV.gRacRunResult[ 1 ]], ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 210 ), PubF.ATop( 490 ), PubF.AWidth( 32 ), PubF.AHeight( 32 ) ), TexResultNo[ RunV.gRacRunResult[ 2 ]], ScaleMode.StretchToFill ,true ,0 );
		GUI.DrawTexture( new Rect( PubF.ALeft( 800 ), PubF.ATop( 438 ), PubF.AWidth( MenuF.Texfacebook.width ), PubF.AHeight( MenuF.Texfacebook.height )), MenuF.Texfacebook, ScaleMode.StretchToFill ,true ,0 );
		// Each language sets its own GUI.matrix scale from PubF.ALeft and PubF.ATop, so the label
		// Rect values that follow are in that scaled space, not in screen pixels.
		if( RunV.gLang ==1 )
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 1.2f ), PubF.ATop( 1.5f ), 1f));
			GUI.Label( new Rect( 196, 48, 200, 30), RunV.gRacHOREngName[ RunV.gRacRunResult[ 1 ]]);
			GUI.Label( new Rect( 196, 126, 200, 30), RunV.gRacHOREngName[ RunV.gRacRunResult[ 2 ]]);
			GUI.Label( new Rect( 196, 204, 200, 30), RunV.gRacHOREngName[ RunV.gRacRunResult[ 3 ]]);
		}
		else if( RunV.gLang ==2 )
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 1.6f ), PubF.ATop( 1.6f ), 1f));
			GUI.Label( new Rect( 110, 46, 200, 30), RunV.gRacHORChiName[ RunV.gRacRunResult[ 1 ]]);
			GUI.Label( new Rect( 110, 118, 200, 30), RunV.gRacHORChiName[ RunV.gRacRunResult[ 2 ]]);
			GUI.Label( new Rect( 110, 190, 200, 30), RunV.gRacHORChiName[ RunV.gRacRunResult[ 3 ]]);
		}
		else if( RunV.gLang ==3 )
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 0.9f ), PubF.ATop( 1.5f ), 1f));
			GUI.Label( new Rect( 300, 48, 200, 30), RunV.gRacHORJPName[ RunV.gRacRunResult[ 1 ]]);
			GUI.Label( new Rect( 300, 126, 200, 30), RunV.gRacHORJPName[ RunV.gRacRunResult[ 2 ]]);
			GUI.Label( new Rect( 300, 204, 200, 30), RunV.gRacHORJPName[ RunV.gRacRunResult[ 3 ]]);
		}
		if( RunV.gLang ==1 )
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 0.8f ), PubF.ATop( 1.2f ), 1f));
			GUI.Label( new Rect( 720, 68, 200, 30), RunV.gRacUserEngName[ RunV.gRacRunResult[ 1 ]]);
			GUI.Label( new Rect( 720, 162, 200, 30), RunV.gRacUserEngName[ RunV.gRacRunResult[ 2 ]]);
			GUI.Label( new Rect( 720, 258, 200, 30), RunV.gRacUserEngName[ RunV.gRacRunResult[ 3 ]]);
		}
		else if( RunV.gLang ==2 )
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 1.4f ), PubF.ATop( 1.5f ), 1f));
			GUI.Label( new Rect( 370, 52, 200, 30), RunV.gRacUserChiName[ RunV.gRacRunResult[ 1 ]]);
			GUI.Label( new Rect( 370, 129, 200, 30), RunV.gRacUserChiName[ RunV.gRacRunResult[ 2 ]]);
			GUI.Label( new Rect( 370, 206, 200, 30), RunV.gRacUserChiName[ RunV.gRacRunResult[ 3 ]]);
		}
		else if( RunV.gLang ==3 )
		{
			GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 0.8f ), PubF.ATop( 1.4f ), 1f));
			GUI.Label( new Rect( 720, 56, 200, 30), RunV.gRacUserJPName[ RunV.gRacRunResult[ 1 ]]);
			GUI.Label( new Rect( 720, 138, 200, 30), RunV.gRacUserJPName[ RunV.gRacRunResult[ 2 ]]);
			GUI.Label( new Rect( 720, 219, 200, 30), RunV.gRacUserJPName[ RunV.gRacRunResult[ 3 ]]);
		}
		
		// The pay rates are drawn in white, then the stakes and returns in yellow. lUserTotalTemp
		// shows the amount still left to count out.
		GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 1.2f ), PubF.ATop( 1.3f ), 1f));
		GUI.color = Color.white;
		GUI.Label( new Rect( 185, 331, 100, 30), BetF.gBetWinPay[ RunV.gRacRunResult[ 1 ]].ToString( ));
		GUI.Label( new Rect( 185, 376, 100, 30), BetF.gBetQPay[ lQNo1, lQNo2 ].ToString( ));
		GUI.color = Color.yellow;
		GUI.Label( new Rect( 251, 331, 100, 30), BetF.gBetWinBet[ RunV.gRacRunResult[ 1 ]].ToString( ));
		GUI.Label( new Rect( 313, 331, 100, 30), lUserTotalWin.ToString( ));
		GUI.Label( new Rect( 251, 376, 100, 30), BetF.gBetQBet[ lQNo1, lQNo2 ].ToString( ));
		GUI.Label( new Rect( 313, 376, 100, 30), lUserTotalQ.ToString( ));
		GUI.Label( new Rect( 313, 415, 100, 30), lUserTotalTemp.ToString( ));
		// The matrix is reset to identity before MenuF.Draw_Level, which receives unscaled
		// coordinates.
		GUI.matrix = Matrix4x4.Scale(new Vector3( 1f, 1f, 1f));
		MenuF.Draw_Level( lCurLevel, 582, 420, 64, 64 );
		GUI.matrix = Matrix4x4.Scale(new Vector3( PubF.ALeft( 1.2f ), PubF.ATop( 1.3f ), 1f));
		GUI.color = Color.white;
		GUI.Label( new Rect( 460, 367, 100, 30), "Lv "+lCurLevel.ToString());
		GUI.color = Color.green;
		GUI.Label( new Rect( 460, 387, 100, 30), PubF.Round( lCurLevelPer,1).ToString()+"%");
		GUI.color = Color.yellow;
		// Once the bar has reached its target, the full level-up bonus is shown; until then, the
		// running bonus is shown.
		if(lCurLevelPer== lNewLevelPer && lCurLevel== lNewLevel)
		{
			GUI.Label( new Rect( 460, 415, 100, 30),lLevelUpCredits.ToString());
		}
		else
		{
			GUI.Label( new Rect( 460, 415, 100, 30),lCurLevelUpCredits.ToString());
		}
		GUI.matrix = Matrix4x4.Scale(new Vector3( 1f, 1f, 1f));
		GUI.color = Color.white;
		
		MenuF.DisplayCredits( true );
		// Nothing is paid until the initial 1000-unit delay has elapsed.
		if( lTimeStartPaid >0 ) lTimeStartPaid-= RunV.gTimeElapsed;
		else
		{
			lTimeCount+= RunV.gTimeElapsed;
			// Phase 1 moves one credit from lUserTotalTemp into the credits for each 150 elapsed
			// units, cycling sound channels 0 to 2 so coin sounds can overlap.
			if( lUserTotalTemp >0 ) {lFinishStep =1;
				if( lTimeCount >150 )
				{
					if( lSoundChannel <2 ) lSoundChannel++;
					else                 lSoundChannel= 0 ;
					SoundF.SoundPlay( lSoundChannel, SoundF.AudBETCoin, 0.8f, false );
					lUserTotalTemp--;
					MenuF.AddCredits( 1 );
					lTimeCount= 0 ;
					lUserTotalCount++;
				}
			}else if( lCurLevelPer!= lNewLevelPer || lCurLevel!= lNewLevel) {lFinishStep =2;
				if( lTimeCount >50 )
				{
					if( lSoundChannel<2 ) lSoundChannel++;
					else                  lSoundChannel= 0 ;
					SoundF.SoundPlay( lSoundChannel, SoundF.AudUpPer, 0.8f, false );
					if( ((lCurLevel > lNewLevel) || ((lCurLevel == lNewLevel) && (lCurLevelPer > lNewLevelPer))))
					{
						if(lUpDownPer ==2)
						{
							lCurLevelPer-= 0.1f;
							// When the bar falls through 0, it wraps to 99.9 on the level below,
							// and it stops at level 0.
							if( lCurLevelPer <=0 )
							{
								lCurLevel--;
								lCurLevelPer= 99.9f;
								if(lCurLevel <0)
								{
									lCurLevel= 0 ;
									lCurLevelPer= 0 ;
								}
							}
							// Clamping to the exact target lets the float equality checks above
							// and in the branch condition stop the animation.
							if( ((lCurLevel == lNewLevel) && lCurLevelPer <lNewLevelPer) ) lCurLevelPer= lNewLevelPer;
						}
					}else if( ((lCurLevel < lNewLevel) || ((lCurLevel == lNewLevel) && (lCurLevelPer < lNewLevelPer))))
					{
						if(lUpDownPer ==1)
						{
							lCurLevelPer+= 0.1f;
							if( lCurLevelPer >=100 )
							{
								lCurLevel++;
								lCurLevelPer= 0 ;
								// Bonus credits are added as each level is crossed, using the same
								// 500, 1000 and 2000 tiers as RacingResult_Start, so
								// lCurLevelUpCredits ends equal to lLevelUpCredits.
								if(lCurLevel <=39){lCurLevelUpCredits+= 500 ;}
								else if(lCurLevel <=99){lCurLevelUpCredits+= 1000 ;}
								else                  {lCurLevelUpCredits+= 2000 ;}
							}
							if( ((lCurLevel == lNewLevel) && lCurLevelPer >lNewLevelPer) ) lCurLevelPer= lNewLevelPer;
						}
					}
					lTimeCount= 0 ;
				}
			}else if( lLevelUpCredits >0 ) {lFinishStep =3;
				if( lTimeCount >150 )
				{
					if( lSoundChannel<2 ) lSoundChannel++;
					else                  lSoundChannel= 0 ;
					SoundF.SoundPlay( lSoundChannel, SoundF.AudBETCoin, 0.8f, false );
					lLevelUpCredits--;
					MenuF.AddCredits( 1 );
					lTimeCount= 0 ;
				}
			}else            {lFinishStep =4;}
		}
	}

	/// <summary>
	/// Slides the skip screen left by AWidth(2048) per 2000 elapsed units. Once the left edge
	/// reaches 0, lSkipScreenNo becomes 2 and the second panel is drawn 1024 to the right of the
	/// first. lSkipScreenNo is never reset here.
	/// </summary>
	public virtual void  Draw_SkipScreen ()
	{
		lSkipScreenLeft-= PubF.AWidth( 2048 ) *(RunV.gTimeElapsed/2000);
		if( lSkipScreenLeft <=0 ) lSkipScreenNo= 2;
		GUI.DrawTexture( new Rect( PubF.ALeft( lSkipScreenLeft ), 0, PubF.AWidth( 1024 ), Screen.height ), Texskip_screen01, ScaleMode.StretchToFill ,true ,0 );
		if(lSkipScreenNo ==2){GUI.DrawTexture( new Rect( PubF.ALeft( lSkipScreenLeft + 1024 ), 0, PubF.AWidth( 1024 ), Screen.height ), Texskip_screen02, ScaleMode.StretchToFill ,true ,0 );}
	}
}
