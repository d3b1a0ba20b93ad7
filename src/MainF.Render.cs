public partial class MainF : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Per-frame render step. CalHorsePos advances the race state first. Then each horse from 1 to
	/// gNoofRacingHorse gets its displayed distance, horse and jockey transforms, shadow and
	/// animation. After the loop come sound, the camera, and the one-time hiding of the start gate.
	/// </summary>
	public virtual void ShatinScr_RenderAll ()
	{
		int lHorseNo;
		// Cleared every frame. CalHorsePos sets it back to true only on frames where it calls
		// StartCalRunning (mode 8, status 8).
		lGetOnlineValue = false;
		CalHorsePos();
		lHorseNo = 1;
		// Horses are numbered from 1, so slot 0 of the per-horse arrays is not touched by this
		// loop.
		while ( lHorseNo  <=  RunV.gNoofRacingHorse ) {
			// The raw run distance is shown until the horse is within 5000 of gRacDistance * 100;
			// past that, RunF.CalDispHor is subtracted. Example: gRacDistance 1200 gives a
			// threshold of 120000 - 5000 = 115000.
			if ( RunV.gRacRunHor[ lHorseNo ]  <  ( RunV.gRacDistance  *  100 )  -  5000 ) {
				RunV.gRacRunActualHor[ lHorseNo ]  =  RunV.gRacRunHor[ lHorseNo ];
			} else {
				RunV.gRacRunActualHor[ lHorseNo ]  =  RunV.gRacRunHor[ lHorseNo ]  -  RunF.CalDispHor ( lHorseNo );
			}
			// Runs before the transforms are set, because the lines below read lHorsePos and
			// lHorseRot for this horse.
			CalActualHorPosition(lHorseNo,false,0,0,false,0,0);
			UnityEngine.Vector3 lPos = RunV.gRunHorse[ lHorseNo ].transform.position;
			// Track-to-Unity mapping: Unity x = track z / 100, Unity y = track y / 100, Unity z =
			// -(track x) / 100. Example: track (500, 0, 2000) becomes (20, 0, -5).
			lPos.x  =  lHorsePos[ lHorseNo ].z / 100;
			lPos.y  =  lHorsePos[ lHorseNo ].y / 100;
			lPos.z  =  lHorsePos[ lHorseNo ].x / -100;
			RunV.gRunHorse[ lHorseNo ].transform.position = lPos;
			// Resetting to identity first leaves the model with only the yaw set on the next line,
			// which is lHorseRot.y - 90.
			RunV.gRunHorse[ lHorseNo ].transform.rotation = UnityEngine.Quaternion.identity;
			RunV.gRunHorse[ lHorseNo ].transform.eulerAngles = new UnityEngine.Vector3 ( 0 , lHorseRot[ lHorseNo ].y  -  90 , 0 );
			Draw_HorseShadow ( lHorseNo );
			// Foot holes are drawn only when PubF.gDevice is 2; shadows are drawn for every
			// device.
			if ( PubF.gDevice  ==  2 ) {
				Draw_FootHole ( lHorseNo );
			}
			// The jockey uses the same position mapping and yaw as the horse, so the two models
			// stay together.
			lPos = RunV.gRunJockey[ lHorseNo ].transform.position;
			lPos.x  =  lHorsePos[ lHorseNo ].z / 100;
			lPos.y  =  lHorsePos[ lHorseNo ].y / 100;
			lPos.z  =  lHorsePos[ lHorseNo ].x / -100;
			RunV.gRunJockey[ lHorseNo ].transform.position = lPos;
			RunV.gRunJockey[ lHorseNo ].transform.rotation = UnityEngine.Quaternion.identity;
			RunV.gRunJockey[ lHorseNo ].transform.eulerAngles = new UnityEngine.Vector3 ( 0 , lHorseRot[ lHorseNo ].y  -  90 , 0 );
			// The action is chosen before the speed, because ChangeAnimationSpeed sets the speed
			// of the clips picked by the action numbers chosen here.
			ChangeAnimationAction ( lHorseNo );
			ChangeAnimationSpeed ( lHorseNo );
			lHorseNo++;
		}
		SoundControl ();
		SoundF.SpeakerControl ();
		// When true, the camera follows the user's horse; otherwise getViewerCam places it once
		// gRacStatus is above 5.
		if ( RunV.gRacControlView  ==  true ) {
			lCCCurViewFrustum  =  50;
			if ( RunV.gRacStatus  >  5 ) {
				if ( lControlHorseCamNo  ==  1 ) {
					// Once the user's horse passes gRacRoundDistance[4], lLast400CamMove grows by
					// 200 per second (gTimeElapsed is in ms times 0.001), moving the offset from
					// -400 toward -600. At 16 ms a frame it adds 3.2 per frame. A frame that
					// overshoots 200 is clamped back to 200 on the next frame.
					if ( RunV.gRacRunHor[ RunV.gRacUserControlHorse ]  >=  RunV.gRacRoundDistance[ 4 ] ) {
						if ( lLast400CamMove  >  200 ) {
							lLast400CamMove  =  200;
						} else {
							if ( lLast400CamMove  <  200 ) {
								lLast400CamMove +=  200  *  RunV.gTimeElapsed  *  0.001f ;
							}
						}
						SetCamfocusVector ( lHorsePos[ RunV.gRacUserControlHorse ] , lHorseCamRot[ RunV.gRacUserControlHorse ].y  -  180  +  lRunCamRotY , -400  -  lLast400CamMove  +  lRunCamPosX , 0 );
					} else {
						SetCamfocusVector ( lHorsePos[ RunV.gRacUserControlHorse ] , lHorseCamRot[ RunV.gRacUserControlHorse ].y  -  180  +  lRunCamRotY , -400  +  lRunCamPosX , 0 );
					}
				} else {
					// Adding 512 gives an offset of 112 + lRunCamPosX. Its sign is opposite to the
					// -400 case, so SetCamfocusVector puts the camera on the other side of the
					// horse along the same angle.
					SetCamfocusVector ( lHorsePos[ RunV.gRacUserControlHorse ] , lHorseCamRot[ RunV.gRacUserControlHorse ].y  -  180  +  lRunCamRotY , -400  +  lRunCamPosX  +  512 , 0 );
				}
			}
			// Bobs lScreenUpDown between 0 and 5 at 20 per second. lScreenUpDownMove 1 means
			// rising and 2 means falling; any other value holds it at 0. The clamp to exactly 5 or
			// 0 is what lets the equality checks flip the direction.
			if ( RunV.gRacRunHor[ RunV.gRacUserControlHorse ]  >  0 ) {
				if ( lScreenUpDownMove  ==  1 ) {
					lScreenUpDown +=  20  *  RunV.gTimeElapsed  *  0.001f;
					if ( lScreenUpDown  >  5 ) {
						lScreenUpDown  =  5;
					}
					if ( lScreenUpDown  ==  5 ) {
						lScreenUpDownMove  =  2;
					}
				} else {
					if ( lScreenUpDownMove  ==  2 ) {
						lScreenUpDown -=  20  *  RunV.gTimeElapsed  *  0.001f;
						if ( lScreenUpDown  <  0 ) {
							lScreenUpDown  =  0;
						}
						if ( lScreenUpDown  ==  0 ) {
							lScreenUpDownMove  =  1;
						}
					} else {
						lScreenUpDown  =  0;
					}
				}
			}
		} else {
			if ( RunV.gRacStatus  >  5 ) {
				getViewerCam ();
			}
		}
		// lGateHide latches, so this block stops running once the gate is hidden. The trigger is
		// the gate being open and the horse in the last slot of gRacRunSortHor passing a
		// threshold. Grass (land 1) at 2000–2400 and dirt (land 3) at 1650–2000 use
		// gRacLastDistance[10] - 60000; other distances use gRacLastDistance[4]. Any other land
		// never hides the gate.
		if ( lGateHide  ==  false ) {
			if ( RunV.gRacLand  ==  1 ) {
				if ( RunV.gRacDistance  >=  2000 && RunV.gRacDistance  <=  2400 ) {
					if ( RunV.gGateOpen  ==  true ) {
						if ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ RunV.gNoofRacingHorse ] ]  >  RunV.gRacLastDistance[ 10 ] - 60000 ) {
							lGateHide  =  true ;
						}
					}
				} else {
					if ( RunV.gGateOpen  ==  true ) {
						if ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ RunV.gNoofRacingHorse ] ]  >  RunV.gRacLastDistance[ 4 ] ) {
							lGateHide  =  true;
						}
					}
				}
			} else {
				if ( RunV.gRacLand  ==  3 ) {
					if ( RunV.gRacDistance  >=  1650 && RunV.gRacDistance  <=  2000 ) {
						if ( RunV.gGateOpen  ==  true ) {
							if ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ RunV.gNoofRacingHorse ] ]  >  RunV.gRacLastDistance[ 10 ]  -  60000 ) {
								lGateHide  =  true;
							}
						}
					} else {
						if ( RunV.gGateOpen  ==  true ) {
							if ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ RunV.gNoofRacingHorse ] ]  >  RunV.gRacLastDistance[ 4 ] ) {
								lGateHide  =  true;
							}
						}
					}
				}
			}
			if ( lGateHide  ==  true ) {
				// The gate is not deactivated; it is moved to the fixed point (-1000, -1000,
				// 1000).
				UnityEngine.Vector3 lGateHidePos = RunV.gGateObject.transform.position;
				lGateHidePos.x  = -1000;
				lGateHidePos.y  = -1000;
				lGateHidePos.z  =  1000;
				RunV.gGateObject.transform.position = lGateHidePos;
			}
		}
	}
	
	/// <summary>
	/// Picks a new clip only when none of the horse's clips 1–11 is playing. While the horse has a
	/// run distance above 0, gRacRunImageNo selects a running action. At distance 0 or below, a
	/// random standing action is chosen. Horse and jockey are always cross-faded together.
	/// </summary>
	public virtual void ChangeAnimationAction ( int lHorseNo ) {
		if ( RunV.gRacRunHor[ lHorseNo ]  >  0 ) {
			// The standing branch sets this flag. On the first running frame both models are
			// stopped, so the check below finds nothing playing and a running clip starts at once.
			if ( RunV.gHorseAnimationFirstTime[ lHorseNo ]  ==  true ) {
				RunV.gRunHorse[ lHorseNo ].animation.Stop ();
				RunV.gRunJockey[ lHorseNo ].animation.Stop ();
				RunV.gHorseAnimationFirstTime[ lHorseNo ]  =  false;
			}
			if ( CheckHorseAnimationIsPlay ( lHorseNo )  ==  false ) {
				// Image number to horse/jockey action: 2→2/2, 3→8/8, 4→3/3, 5→4/4, 6→5/5, 7→6/6,
				// 8→7/7. Images 9–12 keep the horse on 8 and give the jockey 12, 11, 10 and 9.
				if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  2 ) {
					RunV.gRacRunHorseActionNo[ lHorseNo ]  =  2;
					RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  2;
				} else {
					if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  3 ) {
						RunV.gRacRunHorseActionNo[ lHorseNo ]  =  8;
						RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  8;
					} else {
						if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  4 ) {
							RunV.gRacRunHorseActionNo[ lHorseNo ]  =  3;
							RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  3;
						} else {
							if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  5 ) {
								RunV.gRacRunHorseActionNo[ lHorseNo ]  =  4;
								RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  4;
							} else {
								if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  6 ) {
									RunV.gRacRunHorseActionNo[ lHorseNo ]  =  5;
									RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  5;
								} else {
									if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  7 ) {
										RunV.gRacRunHorseActionNo[ lHorseNo ]  =  6;
										RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  6;
									} else {
										if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  8 ) {
											RunV.gRacRunHorseActionNo[ lHorseNo ]  =  7;
											RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  7;
										} else {
											if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  9 ) {
												RunV.gRacRunHorseActionNo[ lHorseNo ]  =  8;
												RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  12;
											} else {
												if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  10 ) {
													RunV.gRacRunHorseActionNo[ lHorseNo ]  =  8;
													RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  11;
												} else {
													if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  11 ) {
														RunV.gRacRunHorseActionNo[ lHorseNo ]  =  8;
														RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  10;
													} else {
														if ( RunV.gRacRunImageNo[ lHorseNo ]  ==  12 ) {
															RunV.gRacRunHorseActionNo[ lHorseNo ]  =  8;
															RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  9;
														} else {
															// Any other image number: action 1 up to
															// gRacRunDistance[4], then action 8.
															if ( RunV.gRacRunHor[ lHorseNo ]  <=  RunV.gRacRunDistance[ 4 ] ) {
																RunV.gRacRunHorseActionNo[ lHorseNo ]  =  1;
																RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  1;
															} else {
																RunV.gRacRunHorseActionNo[ lHorseNo ]  =  8;
																RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  8;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Blends over 0.02 seconds into the clip whose name is stored at that action
				// number in gRunHorseAction (or gRunJockeyAction for the jockey).
				RunV.gRunHorse[ lHorseNo ].animation.CrossFade ( RunV.gRunHorseAction[ RunV.gRacRunHorseActionNo[ lHorseNo ] ] , 0.02f );
				RunV.gRunJockey[ lHorseNo ].animation.CrossFade ( RunV.gRunJockeyAction[ RunV.gRacRunJockeyActionNo[ lHorseNo ] ] , 0.02f );
			}
		} else {
			if ( CheckHorseAnimationIsPlay ( lHorseNo )  ==  false ) {
				// Random.value includes both 0 and 1, so lStand is 1 to 5, or 6 when the value is
				// exactly 1. Both 1 and 6 fall through to the final default of horse 9 / jockey
				// 13.
				float lStand = UnityEngine.Mathf.Floor ( UnityEngine.Random.value * 5 + 1 );
				if ( lStand  ==  2 ) {
					RunV.gRacRunHorseActionNo[ lHorseNo ]  =  10;
					RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  14;
				} else {
					if ( lStand  ==  3 ) {
						RunV.gRacRunHorseActionNo[ lHorseNo ]  =  9;
						RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  15;
					} else {
						if ( lStand  ==  4 ) {
							RunV.gRacRunHorseActionNo[ lHorseNo ]  =  9;
							RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  16;
						} else {
							if ( lStand  ==  5 ) {
								RunV.gRacRunHorseActionNo[ lHorseNo ]  =  11;
								RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  17;
							} else {
								RunV.gRacRunHorseActionNo[ lHorseNo ]  =  9;
								RunV.gRacRunJockeyActionNo[ lHorseNo ]  =  13;
							}
						}
					}
				}
				RunV.gRunHorse[ lHorseNo ].animation.CrossFade ( RunV.gRunHorseAction[ RunV.gRacRunHorseActionNo[ lHorseNo ] ] , 0.02f );
				RunV.gRunJockey[ lHorseNo ].animation.CrossFade ( RunV.gRunJockeyAction[ RunV.gRacRunJockeyActionNo[ lHorseNo ] ] , 0.02f );
				// Marks the horse as standing, so the first running frame stops these idle clips.
				RunV.gHorseAnimationFirstTime[ lHorseNo ]  =  true;
			}
		}
	}
	
	/// <summary>
	/// Returns true as soon as any horse clip numbered 1 to 11 is playing. That range covers every
	/// horse action number ChangeAnimationAction assigns. The jockey's clips are not checked.
	/// </summary>
	public virtual bool CheckHorseAnimationIsPlay ( int lHorseNo ) {
		bool lIsPlay;
		int lActionNo;
		lIsPlay = false;
		lActionNo = 1;
		while ( lActionNo  <=  11 ) {
			if ( RunV.gRunHorse[ lHorseNo ].animation.IsPlaying ( RunV.gRunHorseAction[ lActionNo ] )  ==  true ) {
				lIsPlay = true;
				break;
			}
			lActionNo++;
		}
		return lIsPlay;
	}
	
	/// <summary>
	/// The user's horse gets a fixed rate: 1.15 when gRacMode is 8 or above, else 1.2. Other horses
	/// get a random 1.0–1.3 during status 5–7. Otherwise the rate is 1.35 - (1000 - current speed)
	/// / 200 * 0.3, clamped to 1.05–1.35. Example: speed 900 gives 1.35 - 0.15 = 1.2, and speed 800
	/// gives exactly 1.05. If either speed value is not above 0, lSpeed stays 0.
	/// </summary>
	public virtual void ChangeAnimationSpeed ( int lHorseNo ) {
		float lSpeed = 0;
		if ( lHorseNo  ==  RunV.gRacUserControlHorse ) {
			if ( RunV.gRacMode  >=  8 ) {
				lSpeed  =  1.15f;
			} else {
				lSpeed  =  1.2f;
			}
		} else {
			if ( RunV.gRacStatus  >=  5 && RunV.gRacStatus  <=  7 ) {
				lSpeed  =  1  +  UnityEngine.Random.value * 3 / 10;
			} else {
				if ( RunV.gRacHORMaxSpeed[ lHorseNo ]  >  0 && RunV.gRacRunCurSpeed[ lHorseNo ]  >  0 ) {
					lSpeed  =  1.35f  -  ( 1000 - RunV.gRacRunCurSpeed[ lHorseNo ] ) / 200f * 0.3f;
					if ( lSpeed  >  1.35f ) {
						lSpeed  =  1.35f;
					} else {
						if ( lSpeed  <  1.05f ) {
							lSpeed  =  1.05f;
						}
					}
				}
			}
		}
		// The speed is applied only once an action number above 0 has been set for the horse or
		// jockey.
		if ( RunV.gRacRunHorseActionNo[ lHorseNo ]  >  0 ) {
			RunV.gRunHorse[ lHorseNo ].animation[ RunV.gRunHorseAction[ RunV.gRacRunHorseActionNo[ lHorseNo ] ] ].speed  =  lSpeed;
		}
		if ( RunV.gRacRunJockeyActionNo[ lHorseNo ]  >  0 ) {
			RunV.gRunJockey[ lHorseNo ].animation[ RunV.gRunJockeyAction[ RunV.gRacRunJockeyActionNo[ lHorseNo ] ] ].speed  =  lSpeed;
		}
	}

	/// <summary>
	/// Eases lRunCurCamMove toward lRunCamMove at 150 per second without overshooting. It then
	/// places the camera lDiffDistance from lVec along lAngle in the track plane, converts the
	/// result with the same axis mapping as the horses, and sets the height, pitch and a fixed
	/// field of view of 25.
	/// </summary>
	public virtual void SetCamfocusVector ( UnityEngine.Vector3 lVec , float lAngle , float lDiffDistance , float lY ) {
		UnityEngine.Vector3 lCamVec = new UnityEngine.Vector3 ();
		if ( lRunCurCamMove  >  lRunCamMove ) {
			lRunCurCamMove -= 150  *  RunV.gTimeElapsed  *  0.001f;
			if ( lRunCurCamMove  <  lRunCamMove ) {
				lRunCurCamMove  =  lRunCamMove;
			}
		} else {
			if ( lRunCurCamMove  <  lRunCamMove ) {
				lRunCurCamMove +=  150  *  RunV.gTimeElapsed  *  0.001f;
				if ( lRunCurCamMove  >  lRunCamMove ) {
					lRunCurCamMove  =  lRunCamMove;
				}
			}
		}
		// The angle is turned into radians by dividing by 180 and multiplying by RunV.gPI.
		// Example: lAngle 180 gives sin 0 and cos 1, so x stays lVec.x and z becomes lVec.z -
		// lDiffDistance, which is lVec.z + 400 for an offset of -400.
		lCamVec.x = lVec.x - lDiffDistance  *  UnityEngine.Mathf.Sin ( ( lAngle - 180 ) / 180f * RunV.gPI );
		lCamVec.z = lVec.z - lDiffDistance  *  UnityEngine.Mathf.Cos ( ( lAngle - 180 ) / 180f * RunV.gPI );
		if ( lControlHorseCamNo  ==  1 ) {
			// Camera number 1 sits at height 300 + lY with pitch 10; the other camera sits at 220
			// + lY with pitch 14. Both use yaw lAngle + lRunCurCamMove - 270.
			RunV.gMainCamPos.x  =  lCamVec.z / 100f;
			RunV.gMainCamPos.y  =  ( 300 + lY ) / 100f;
			RunV.gMainCamPos.z  =  lCamVec.x * -1 / 100f;
			RunV.gMainCamRot.x  =  10;
			RunV.gMainCamRot.y  =  lAngle + lRunCurCamMove - 270;
			RunV.gMainCamRot.z  =  0;
		} else {
			RunV.gMainCamPos.x  =  lCamVec.z / 100f;
			RunV.gMainCamPos.y  =  ( 220 + lY ) / 100f;
			RunV.gMainCamPos.z  =  lCamVec.x * -1 / 100f;
			RunV.gMainCamRot.x  =  14;
			RunV.gMainCamRot.y  =  lAngle + lRunCurCamMove - 270;
			RunV.gMainCamRot.z  =  0;
		}
		// The position and rotation are written straight to the main camera every call, so the
		// caller decides each frame whether this view is active.
		UnityEngine.Camera.mainCamera.transform.position = RunV.gMainCamPos;
		UnityEngine.Camera.mainCamera.transform.eulerAngles = RunV.gMainCamRot;
		UnityEngine.Camera.mainCamera.fieldOfView  =  25;
	}

	/// <summary>
	/// Finds the gate by name, so the scene must contain an object called
	/// PlayGround_HK_StartPointGate or the next line fails. It loops the idle clip, sets OpenGate
	/// to play once, then places the gate at the start point for the current land and distance.
	/// Start points offset by -140 on z get +90 yaw; those offset by +140 get +270.
	/// </summary>
	public virtual void SetGatePos () {
		float lAngle;
		UnityEngine.Vector3 lEuler;
		UnityEngine.Vector3 lPos;
		RunV.gGateObject = UnityEngine.GameObject.Find ( "PlayGround_HK_StartPointGate" );
		RunV.gGateObject.transform.rotation = UnityEngine.Quaternion.identity;
		lEuler = RunV.gGateObject.transform.eulerAngles;
		// After the identity reset this tilts the gate by 270 on x before any yaw is applied.
		lEuler.x = RunV.gGateObject.transform.eulerAngles.x + 270;
		RunV.gGateObject.transform.eulerAngles = lEuler;
		RunV.gGateObject.animation[ "idle" ].wrapMode  =  UnityEngine.WrapMode.Loop;
		RunV.gGateObject.animation[ "OpenGate" ].wrapMode  =  UnityEngine.WrapMode.Once;
		RunV.gGateObject.animation.Play ( "idle" );
		// If no land or distance case matches, lGatePos keeps whatever value it had and only the
		// final -90 yaw below is applied.
		if ( RunV.gRacLand  ==  1 ) {
			if ( RunV.gRacDistance  ==  1000 ) {
				lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass1000StartX , 0 , RunV.gRunGrass1000StartZ - 140);
				lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
				lEuler = RunV.gGateObject.transform.eulerAngles;
				lEuler.y = lAngle;
				RunV.gGateObject.transform.eulerAngles = lEuler;
			} else {
				if ( RunV.gRacDistance  ==  1200 ) {
					lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass1200StartX , 0 , RunV.gRunGrass1200StartZ + 140);
					lAngle  = RunV.gGateObject.transform.eulerAngles.y + 270;
					lEuler = RunV.gGateObject.transform.eulerAngles;
					lEuler.y = lAngle;
					RunV.gGateObject.transform.eulerAngles = lEuler;
				} else {
					if ( RunV.gRacDistance  ==  1400 ) {
						lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass1400StartX , 0 , RunV.gRunGrass1400StartZ + 140);
						lAngle  = RunV.gGateObject.transform.eulerAngles.y + 270;
						lEuler = RunV.gGateObject.transform.eulerAngles;
						lEuler.y = lAngle;
						RunV.gGateObject.transform.eulerAngles = lEuler;
					} else {
						if ( RunV.gRacDistance  ==  1600 ) {
							lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass1600StartX , 0 , RunV.gRunGrass1600StartZ + 140);
							lAngle  = RunV.gGateObject.transform.eulerAngles.y + 270;
							lEuler = RunV.gGateObject.transform.eulerAngles;
							lEuler.y = lAngle;
							RunV.gGateObject.transform.eulerAngles = lEuler;
						} else {
							if ( RunV.gRacDistance  ==  1800 ) {
								lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass1800StartX , 0 , RunV.gRunGrass1800StartZ + 140);
								lAngle  = RunV.gGateObject.transform.eulerAngles.y + 270;
								lEuler = RunV.gGateObject.transform.eulerAngles;
								lEuler.y = lAngle;
								RunV.gGateObject.transform.eulerAngles = lEuler;
							} else {
								if ( RunV.gRacDistance  ==  2000 ) {
									lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass2000StartX , 0 , RunV.gRunGrass2000StartZ - 140);
									lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
									lEuler = RunV.gGateObject.transform.eulerAngles;
									lEuler.y = lAngle;
									RunV.gGateObject.transform.eulerAngles = lEuler;
								} else {
									if ( RunV.gRacDistance  ==  2200 ) {
										lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass2200StartX , 0 , RunV.gRunGrass2200StartZ - 140);
										lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
										lEuler = RunV.gGateObject.transform.eulerAngles;
										lEuler.y = lAngle;
										RunV.gGateObject.transform.eulerAngles = lEuler;
									} else {
										if ( RunV.gRacDistance  ==  2400 ) {
											lGatePos  =  new UnityEngine.Vector3( RunV.gRunGrass2400StartX , 0 , RunV.gRunGrass2400StartZ - 140);
											lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
											lEuler = RunV.gGateObject.transform.eulerAngles;
											lEuler.y = lAngle;
											RunV.gGateObject.transform.eulerAngles = lEuler;
										}
									}
								}
							}
						}
					}
				}
			}
		} else {
			if ( RunV.gRacLand  ==  3 ) {
				if ( RunV.gRacDistance  ==  1200 ) {
					lGatePos  =  new UnityEngine.Vector3( RunV.gRunDirt1200StartX , 0 , RunV.gRunDirt1200StartZ + 140);
					lAngle  = RunV.gGateObject.transform.eulerAngles.y + 270;
					lEuler = RunV.gGateObject.transform.eulerAngles;
					lEuler.y = lAngle;
					RunV.gGateObject.transform.eulerAngles = lEuler;
				} else {
					if ( RunV.gRacDistance  ==  1650 ) {
						lGatePos  =  new UnityEngine.Vector3( RunV.gRunDirt1650StartX , 0 , RunV.gRunDirt1650StartZ - 140);
						lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
						lEuler = RunV.gGateObject.transform.eulerAngles;
						lEuler.y = lAngle;
						RunV.gGateObject.transform.eulerAngles = lEuler;
					} else {
						if ( RunV.gRacDistance  ==  1800 ) {
							lGatePos  =  new UnityEngine.Vector3( RunV.gRunDirt1800StartX , 0 , RunV.gRunDirt1800StartZ - 140);
							lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
							lEuler = RunV.gGateObject.transform.eulerAngles;
							lEuler.y = lAngle;
							RunV.gGateObject.transform.eulerAngles = lEuler;
						} else {
							if ( RunV.gRacDistance  ==  2000 ) {
								lGatePos  =  new UnityEngine.Vector3( RunV.gRunDirt2000StartX , 0 , RunV.gRunDirt2000StartZ - 140);
								lAngle  = RunV.gGateObject.transform.eulerAngles.y + 90;
								lEuler = RunV.gGateObject.transform.eulerAngles;
								lEuler.y = lAngle;
								RunV.gGateObject.transform.eulerAngles = lEuler;
							}
						}
					}
				}
			}
		}
		lPos = RunV.gGateObject.transform.position;
		// Same track-to-Unity axis mapping and scale as the horses. The final -90 yaw is applied
		// in every case.
		lPos.x  =  lGatePos.z / 100;
		lPos.y  =  lGatePos.y / 100;
		lPos.z  =  lGatePos.x / -100;
		RunV.gGateObject.transform.position = lPos;
		lAngle  =  RunV.gGateObject.transform.eulerAngles.y - 90;
		lEuler = RunV.gGateObject.transform.eulerAngles;
		lEuler.y = lAngle;
		RunV.gGateObject.transform.eulerAngles = lEuler;
	}

	/// <summary>
	/// Drives the race state machine through gRacStatus. In modes 6 and 7, status moves 6→7→8 on
	/// consecutive frames and then replays recorded values. In mode 8, status 4 goes to 6, a 3000
	/// ms wait leads to 7, a 4000 ms countdown leads to 8 where the simulation steps, and 9 shows
	/// results and switches to the replay mode.
	/// </summary>
	public virtual void CalHorsePos () {
		int lStatus;
		if ( RunV.gRacMode  ==  6 || RunV.gRacMode  ==  7 ) {
			lStatus  =  RunV.gRacStatus;
			if ( lStatus  ==  6 ) {
				RunV.gRacStatus  =  7;
			} else {
				if ( lStatus  ==  7 ) {
					RunV.gRacStatus  =  8;
					RunV.gGateOpen  =  true;
				} else {
					if ( lStatus  ==  8 ) {
						// Subtracting the interval keeps the leftover time. Example: interval 50
						// with 66 accumulated leaves 16 toward the next step.
						lRunInterval +=  RunV.gTimeElapsed;
						if ( lRunInterval  >=  lRunReplyInterval ) {
							lRunInterval -=  lRunReplyInterval;
							getReplayRunningValue ();
							// The wait before the next replay step is read only after
							// getReplayRunningValue has run.
							lRunReplyInterval  =  RunV.gRacTimeFlag;
							RunF.SortHorse ();
						}
					}
				}
			}
		} else {
			if ( RunV.gRacMode  ==  8 ) {
				lStatus  =  RunV.gRacStatus;
				if ( lStatus  ==  4 ) {
					RunV.gRacRecFinishSignal  =  false;
					RunV.gRacStatus  =  6;
				} else {
					if ( lStatus  ==  6 ) {
						// Accumulates elapsed milliseconds. After 3000 ms the state moves to 7 and
						// speech number 1 is started.
						lGateDelateCount +=  RunV.gTimeElapsed;
						if ( lGateDelateCount  >=  3000 ) {
							RunV.gRacStatus  =  7;
							SoundF.gSpeaking  =  true;
							SoundF.gSpeakNo  =  1;
						}
					} else {
						if ( lStatus  ==  7 ) {
							// The cast to int drops the fractional milliseconds each frame.
							// Example: 16.7 ms elapsed adds only 16.
							lRunCountDownFlag  =  (int)( lRunCountDownFlag + RunV.gTimeElapsed );
							if ( lRunCountDownFlag  >=  4000 ) {
								SoundF.SoundPlay ( 0 , SoundF.AudRacingStart , 0.2f , false );
								RunV.gGateObject.animation.Stop ();
								// The gate's idle clip is stopped before OpenGate plays, and
								// status 8 is set on the same frame.
								RunV.gGateObject.animation.Play ( "OpenGate");
								RunV.gRacStatus  =  8;
							}
						} else {
							if ( lStatus  ==  8 ) {
								if ( RunV.gGateOpen  ==  false ) {
									RunV.gGateOpen  =  true;
								}
								lRunInterval +=  RunV.gTimeElapsed;
								if ( lRunInterval  >=  RunV.gRacTimeFlag ) {
									lRunInterval -=  RunV.gRacTimeFlag;
									// Once the horse in slot 1 of gRacRunSortHor is past
									// gRacLastDistance[2], a replay entry is stored on every
									// simulation step.
									if ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ 1 ] ]  >  RunV.gRacLastDistance[ 2 ] ) {
										RunF.StoreReplayStr ();
									}
									if ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ 1 ] ]  >  RunV.gRacFirstDistance[ 2 ]  +  4000  &&  RunV.gRacRunHor[ RunV.gRacRunSortHor[ 1 ] ]  <  RunV.gRacLastDistance[ 4 ] ) {
										// While that horse is between gRacFirstDistance[2] + 4000
										// and gRacLastDistance[4], StartCalRunning and SortHorse
										// repeat within this one frame until it leaves that range.
										// Afterward lRunInterval is reset to 0 instead of keeping
										// the leftover time.
										while ( RunV.gRacRunHor[ RunV.gRacRunSortHor[ 1 ] ]  >  RunV.gRacFirstDistance[ 2 ]  +  4000  &&  RunV.gRacRunHor[ RunV.gRacRunSortHor[ 1 ] ]  <  RunV.gRacLastDistance[ 4 ] ) {
											StartCalRunning ();
											lGetOnlineValue  =  true;
											RunF.SortHorse ();
										}
										lRunInterval  =  0;
									} else {
										// Outside that range the simulation advances by exactly
										// one step for each gRacTimeFlag milliseconds that have
										// built up.
										StartCalRunning ();
										lGetOnlineValue  =  true;
										RunF.SortHorse ();
									}
								}
							} else {
								if ( lStatus  ==  9 ) {
									// Switching gRacMode to 6 sends the following frames through
									// the replay branch above, after ReadyReplay has run.
									RacingResult_Start ();
									RunV.gRacMode  =  6;
									ReadyReplay ();
								}
							}
						}
					}
				}
			}
		}
	}

}
