/*
 * Converts a horse's distance along the course and its lane offset into a world position and
 * heading on a grass (gRacLand 1) or dirt (gRacLand 3) course. The course is built from straights
 * running along z and semicircular arcs around lOrigin1 to lOrigin4, and the piece is chosen by
 * comparing the distance with the race length and the gRacRoundDistance thresholds. One routine
 * serves three passes: a camera pass that stores no position, a position-only pass that writes
 * lCCNewLookAt, and a full per-horse pass that writes lHorsePos, lHorseRot and lHorseCamRot. Only
 * the full pass then eases the horse's lean, wire swing and turn yaw, keeping that state in
 * per-horse arrays and in RunV boom counters it consumes.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
    /// <summary>
    /// lHorse indexes the RunV per-horse arrays, and with lCamOnly a value of 0 means the horse
    /// whose gRacRunStandNo is 7. The arc comes from lHorseHor in the camera pass, from lPosHor in
    /// the position-only pass, and from the horse's run distance otherwise. lPosVer is the lane
    /// input only for the position-only pass; the other passes overwrite it.
    /// </summary>
    public virtual void CalActualHorPosition(int lHorse, bool lCamOnly, float lHorseHor, float lHorseVer, bool lCalPosOnly, float lPosHor, float lPosVer)
    {
        Vector3 lHorVect;
        float lDegree = 0.0f;
        float lPosArc = 0.0f;
        float lHorInt = 0;
        float lHorDecimal = 0;
        float lHorCutOff = 0;
        int lCornerSwitch;                   // lCornerSwitch=0 is no corner ; 1 is left corner ; 2 is right corner //

        // Left at 0 unless a full-pass branch sets it. In the code, every arc branch sets 1 and
        // every straight reached after an arc sets 2; the 1000 m straight and the early straight
        // of 2000 m+ races keep 0.
        lCornerSwitch = 0;
        // Zeroed so that a gRacLand or race distance matching no branch below leaves the result at
        // the world origin with heading 0.
        lHorVect.x = lHorVect.y = lHorVect.z = 0;

        if (lCamOnly == true) {
            lPosArc = lHorseHor;
            if (lHorse == 0) {                 // lHorse=0 is Camera Change only //
                // Scans horses 1..gNoofRacingHorse and takes the lane of the first one at stand 7.
                // If none matches, the caller's lPosVer is kept.
                for (int i = 1; i <= RunV.gNoofRacingHorse; i++) {
                    if (RunV.gRacRunStandNo[i] == 7) {
                        lPosVer = RunV.gRacRunVer[i] + RunV.gRunHorseActualHeight/2f;
                        break;
                    }
                }
            } else {
                lPosVer = RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight/2f;
            }
        } else if (lCalPosOnly == true) {    // Only Calculate New Position //
            lPosArc = lPosHor;
        } else {
            // gRacDistance is multiplied by 100 to reach the arc's units. Within the last 10 m the
            // actual distance is used; before that, the run distance minus 215 is used.
            if (RunV.gRacRunHor[lHorse] >= (RunV.gRacDistance - 10) * 100) {
                lPosArc = RunV.gRacRunActualHor[lHorse];
            } else {
                lPosArc = RunV.gRacRunHor[lHorse] - 215;         // To Shorten 2.15 meter
            }
            // The lane is the horse's gRacRunVer offset by half of gRunHorseActualHeight, the same
            // offset the camera pass uses.
            lPosVer = RunV.gRacRunVer[lHorse] + RunV.gRunHorseActualHeight/2f;
        }

        if (RunV.gRacLand == 1) {                               // Grass Track //
            // An arc more than 5000 past the race length (50 m, per the comment) uses the piece
            // after the finish: first an arc, then a straight.
            if (lPosArc > (RunV.gRacDistance * 100) + 5000) {   // One knot is (Confirmed from "Maxpass") 50 meters approx. //
                // Set in every pass, including the camera pass, and never cleared here.
                lGateHide = true;
                if (lPosArc <= (RunV.gRacDistance * 100) + 5000 + RunV.gRunGrassHalfRoundLenght) {
                    lPosArc = lPosArc - ((RunV.gRacDistance * 100) + 5000);            // To Shorten 50m = 5000cm  (in corner)//
                    // Rescales the distance to the lane. An arc of length L grows by π per unit of
                    // lane offset. With L = 10000 and lPosVer = 500 the factor is about 1.157, so
                    // 1000 becomes about 1157.
                    lPosArc = lPosArc * (RunV.gRunGrassHalfRoundLenght + (lPosVer * RunV.gPI)) / RunV.gRunGrassHalfRoundLenght;

                    lDegree = 0;
                    // The radius is the distance from the arc's entry point in this lane to the
                    // centre, so it already includes the lane.
                    lHorInt = Vector2.Distance(new Vector2((31782.4f + lPosVer), 105000), new Vector2(lOrigin2.x, lOrigin2.z));
                    // lPosArc is reused here to hold degrees: length / circumference × 360. For
                    // example, 1157 on radius 20000 gives about 3.31°.
                    lPosArc = (lPosArc / (2 * RunV.gPI * lHorInt)) * 360;
                    lDegree = lDegree + lPosArc;
                    lHorDecimal = lDegree - Mathf.Floor(lDegree);
                    // Keeps the whole degrees modulo 360 and re-adds the fraction, so 370.25
                    // becomes 10.25. A negative angle stays negative because C# % keeps the sign.
                    lDegree = (Mathf.Floor(lDegree) % 360) + lHorDecimal;
                    // Dividing by 180 and multiplying by gPI converts degrees to radians. At 0°
                    // the +90 puts the point one radius on the −x side of the centre.
                    lHorVect.x = lOrigin2.x - lHorInt * Mathf.Sin(((lDegree+90)/180) * RunV.gPI);
                    lHorVect.z = lOrigin2.z - lHorInt * Mathf.Cos(((lDegree+90)/180) * RunV.gPI);
                    // The heading faces 180° away from the angle used for the position.
                    lHorDecimal = (lDegree+180);
                    if (lCamOnly == false) { lCornerSwitch = 1; }
                } else {
                    lHorVect.x = (31782.4f + lPosVer);      lHorVect.y = 0;
                    // This straight runs toward −z at x = 31782.4 + lane. At the end of the arc
                    // the expression gives z = 105000, which matches the arc's entry point.
                    lHorVect.z = 55000 + ((RunV.gRacDistance * 100) + 5000 + RunV.gRunGrassHalfRoundLenght + 50000 - lPosArc);
                    lHorDecimal = 0;
                    if (lCamOnly == false) { lCornerSwitch = 2; }
                }
            } else {
                //---	Straight   ---//
                lHorCutOff = RunV.gRacDistance;
                // The 1000 m race is one straight: z is the arc itself, x moves toward −x as the
                // lane grows, and lCornerSwitch stays 0.
                if (lHorCutOff == 1000) {
                    lHorVect.x = 2980 - lPosVer;     lHorVect.y = 0;
                    lHorVect.z = lPosArc;
                    lHorDecimal = 180;
                }
                else if (lHorCutOff == 1200 || lHorCutOff == 1400 || lHorCutOff == 1600 || lHorCutOff == 1800 || lHorCutOff == 2000 || lHorCutOff == 2200 || lHorCutOff == 2400) {
                    // The branch order treats gRacRoundDistance[1..4] as ascending. Beyond [4] the
                    // horse is on the home straight, which starts at z = 55000.
                    if (lPosArc > RunV.gRacRoundDistance[4]) {
                        lHorVect.x = 2980 - lPosVer;    lHorVect.y = 0;
                        lHorVect.z = 55000 + (lPosArc - RunV.gRacRoundDistance[4]);
                        lHorDecimal = 180;
                        if (lCamOnly == false) { lCornerSwitch = 2; }
                    } else if (lPosArc < RunV.gRacRoundDistance[3]) {
                        // Only races of 2000 m or more start before [1] on the home-side straight,
                        // which reaches z = 105000 exactly at [1]. Shorter races skip this and the
                        // next arc and fall through to the back straight.
                        if (lHorCutOff >= 2000 && lPosArc < RunV.gRacRoundDistance[1]) {
                            lHorVect.x = 2980 - lPosVer;    lHorVect.y = 0;
                            lHorVect.z = 105000 - (RunV.gRacRoundDistance[1] - lPosArc);
                            lHorDecimal = 180;
                        } else if (lHorCutOff >= 2000 && lPosArc <= RunV.gRacRoundDistance[2]) {    //Left Corner
                            lPosArc = lPosArc - RunV.gRacRoundDistance[1];            // To Shorten 50m = 5000cm //
                            lPosArc = lPosArc * (RunV.gRunGrassHalfRoundLenght + (lPosVer * RunV.gPI)) / RunV.gRunGrassHalfRoundLenght;
                            lDegree = 0;
                            lHorInt = Vector2.Distance(new Vector2((31782.4f + lPosVer), 105000), new Vector2(lOrigin2.x, lOrigin2.z));
                            lHorDecimal = (lPosArc / (2f * RunV.gPI * lHorInt)) * 360;
                            lDegree = lDegree + lHorDecimal;
                            lHorDecimal = lDegree - Mathf.Floor(lDegree);
                            lDegree = (Mathf.Floor(lDegree) % 360) + lHorDecimal;
                            lHorVect.x = lOrigin2.x - lHorInt * Mathf.Sin(((lDegree+90)/180f) * RunV.gPI);
                            lHorVect.z = lOrigin2.z - lHorInt * Mathf.Cos(((lDegree+90)/180f) * RunV.gPI);
                            lHorVect.y = 0;
                            lHorDecimal = (lDegree+180); 
                            if (lCamOnly == false) { lCornerSwitch = 1; }
                        } else {
                            // The back straight runs toward −z at x = 31782.4 + lane and reaches z
                            // = 55000 at [3], where the right arc takes over.
                            lHorVect.x = 31782.4f + lPosVer;   lHorVect.y = 0;
                            lHorVect.z = 55000 + (RunV.gRacRoundDistance[3] - lPosArc);
                            lHorDecimal = 0;
                            if (lCamOnly == false) { lCornerSwitch = 2; }
                        }
                    } else { //Right Corner
                        // This arc turns around lOrigin1 from the z = 55000 entry point. The −90
                        // offset and the heading of lDegree without +180 mirror the arc around
                        // lOrigin2.
                        lPosArc = lPosArc - RunV.gRacRoundDistance[3];             // To Shorten 50m = 5000cm //
                        lPosArc = lPosArc * (RunV.gRunGrassHalfRoundLenght + (lPosVer * RunV.gPI)) / RunV.gRunGrassHalfRoundLenght;
                        lDegree = 0;
                        lHorInt = Vector2.Distance(new Vector2((31782.4f + lPosVer), 55000), new Vector2(lOrigin1.x, lOrigin1.z));
                        lHorDecimal = (lPosArc / (2f * RunV.gPI * lHorInt)) * 360;
                        lDegree = lDegree + lHorDecimal;
                        lHorDecimal = lDegree - Mathf.Floor(lDegree);
                        lDegree = (Mathf.Floor(lDegree) % 360) + lHorDecimal;
                        lHorVect.x = lOrigin1.x - lHorInt * Mathf.Sin(((lDegree-90)/180f) * RunV.gPI);
                        lHorVect.z = lOrigin1.z - lHorInt * Mathf.Cos(((lDegree-90)/180f) * RunV.gPI);
                        lHorVect.y = 0;
                        lHorDecimal = lDegree;
                        if (lCamOnly == false) { lCornerSwitch = 1; }
                    }
                } //End of Racing Distance checking//
            }
        } //End of gRacLand==1
        else {
            if (RunV.gRacLand == 3) {                            // Dirt Track //
                // The dirt course repeats the grass layout with a 4500 margin,
                // gRunDirtHalfRoundLenght, lOrigin3 and lOrigin4, and z bounds of 55500 and
                // 104500.
                if (lPosArc > (RunV.gRacDistance * 100) + 4500) {   // One knot is (Confirmed from "Maxpass") 45 meters approx. //
                    lGateHide = true;
                    if (lPosArc <= (RunV.gRacDistance * 100) + 4500 + RunV.gRunDirtHalfRoundLenght) {
                        lPosArc = lPosArc - ((RunV.gRacDistance * 100) + 4500);            // To Shorten 45m = 4500cm  (in corner)//
                        lPosArc = lPosArc * (RunV.gRunDirtHalfRoundLenght + (lPosVer * RunV.gPI)) / RunV.gRunDirtHalfRoundLenght;

                        lDegree = 0;
                        lHorInt = Vector2.Distance(new Vector2((27625 + lPosVer), 104500), new Vector2(lOrigin4.x, lOrigin4.z));
                        lPosArc = (lPosArc / (2f * RunV.gPI * lHorInt)) * 360;
                        lDegree = lDegree + lPosArc;
                        lHorDecimal = lDegree - Mathf.Floor(lDegree);
                        lDegree = (Mathf.Floor(lDegree) % 360) + lHorDecimal;
                        lHorVect.x = lOrigin4.x - lHorInt * Mathf.Sin(((lDegree+90)/180f) * RunV.gPI);
                        lHorVect.z = lOrigin4.z - lHorInt * Mathf.Cos(((lDegree+90)/180f) * RunV.gPI);
                        lHorVect.y = 0;
                        lHorDecimal = (lDegree+180);
                        if (lCamOnly == false) { lCornerSwitch = 1; }
                    } else {
                        lHorVect.x = 27625 + lPosVer;      lHorVect.y = 0;
                        // At the end of the arc this gives z = 104500, matching the entry point of
                        // the arc around lOrigin4.
                        lHorVect.z = 55500 + ((RunV.gRacDistance * 100) + 4500 + RunV.gRunDirtHalfRoundLenght + 49000 - lPosArc);
                        lHorDecimal = 0;
                        if (lCamOnly == false) { lCornerSwitch = 2; }
                    }
                } else {
                    //---	Straight   ---//
                    if (lPosArc > RunV.gRacRoundDistance[4]) {
                        // The home straight x is 7137 − lane (24000 − 16863).
                        lHorVect.x = 24000 - 16863 - lPosVer;    lHorVect.y = 0;
                        lHorVect.z = 55500 + (lPosArc - RunV.gRacRoundDistance[4]);
                        lHorDecimal = 180;
                        if (lCamOnly == false) { lCornerSwitch = 2; }
                    } else if (lPosArc < RunV.gRacRoundDistance[3]) {
                        // Unlike grass, dirt has no race-distance test, so any arc below [1] uses
                        // this straight.
                        if (lPosArc < RunV.gRacRoundDistance[1]) {
                            lHorVect.x = 24000 - 16863 - lPosVer;    lHorVect.y = 0;
                            lHorVect.z = 104500 - (RunV.gRacRoundDistance[1] - lPosArc);
                            lHorDecimal = 180;
                        } else if (lPosArc <= RunV.gRacRoundDistance[2]) {    //Left Corner
                            lPosArc = lPosArc - RunV.gRacRoundDistance[1];            // To Shorten 45m = 4500cm //
                            lPosArc = lPosArc * (RunV.gRunDirtHalfRoundLenght + (lPosVer * RunV.gPI)) / RunV.gRunDirtHalfRoundLenght;
                            lDegree = 0;
                            lHorInt = Vector2.Distance(new Vector2((27625 + lPosVer), 104500), new Vector2(lOrigin4.x, lOrigin4.z));
                            lHorDecimal = (lPosArc / (2f * RunV.gPI * lHorInt)) * 360;
                            lDegree = lDegree + lHorDecimal;
                            lHorDecimal = lDegree - Mathf.Floor(lDegree);
                            lDegree = (Mathf.Floor(lDegree) % 360) + lHorDecimal;
                            lHorVect.x = lOrigin4.x - lHorInt * Mathf.Sin(((lDegree+90)/180f) * RunV.gPI);
                            lHorVect.z = lOrigin4.z - lHorInt * Mathf.Cos(((lDegree+90)/180f) * RunV.gPI);
                            lHorVect.y = 0;
                            lHorDecimal = lDegree + 180;
                            if (lCamOnly == false) { lCornerSwitch = 1; }
                        } else {
                            lHorVect.x = 27625 + lPosVer;  lHorVect.y = 0;
                            lHorVect.z = 55500 + (RunV.gRacRoundDistance[3] - lPosArc);
                            lHorDecimal = 0;
                            if (lCamOnly == false) { lCornerSwitch = 2; }
                        }
                    } else { //Right Corner
                        lPosArc = lPosArc - RunV.gRacRoundDistance[3];             // To Shorten 45m = 4500cm //
                        lPosArc = lPosArc * (RunV.gRunDirtHalfRoundLenght + (lPosVer * RunV.gPI)) / RunV.gRunDirtHalfRoundLenght;
                        lDegree = 0;
                        // The radius is measured from the z = 55500 entry point to lOrigin3.
                        lHorInt = Vector2.Distance(new Vector2((27625 + lPosVer), 55500), new Vector2(lOrigin3.x, lOrigin3.z));
                        lHorDecimal = (lPosArc / (2f * RunV.gPI * lHorInt)) * 360;
                        lDegree = lDegree + lHorDecimal;
                        lHorDecimal = lDegree - Mathf.Floor(lDegree);
                        lDegree = (Mathf.Floor(lDegree) % 360) + lHorDecimal;
                        lHorVect.x = lOrigin3.x - lHorInt * Mathf.Sin(((lDegree-90)/180f) * RunV.gPI);
                        lHorVect.z = lOrigin3.z - lHorInt * Mathf.Cos(((lDegree-90)/180f) * RunV.gPI);
                        lHorVect.y = 0;
                        lHorDecimal = lDegree;
                        if (lCamOnly == false) { lCornerSwitch = 1; }
                    }
                }
            }
        }
        // The camera pass stores nothing; apart from lGateHide, its only effect is the early
        // return below.
        if (lCamOnly == true) {
        } else if (lCalPosOnly == true) {       // No Physical Movement for Horse and Camera //
            // The position-only pass leaves every horse array untouched.
            lCCNewLookAt.x = lHorVect.x;
            lCCNewLookAt.y = lHorVect.y;
            lCCNewLookAt.z = lHorVect.z;
        } else {
            // Move Horse // 
            lHorsePos[lHorse].x = lHorVect.x;
            lHorsePos[lHorse].y = lHorVect.y;
            lHorsePos[lHorse].z = lHorVect.z;

            // The heading is reassigned from the track geometry on every full call, so the yaw
            // offset added at the end never accumulates across frames.
            lHorseRot[lHorse].y = lHorDecimal;

            // Copied before lean, wire swing and yaw are applied, so the camera rotation excludes
            // them.
            lHorseCamRot[lHorse].x = lHorseRot[lHorse].x;
            lHorseCamRot[lHorse].y = lHorseRot[lHorse].y;
            lHorseCamRot[lHorse].z = lHorseRot[lHorse].z;
        }
        if ((lCamOnly == true) || (lCalPosOnly == true)) { return; }    // The horse's turn, skid and wire move once a frame, with the horse //

        //---------	Calculate Horse Moving Skid Rotation (Need to be Cross-Check)  ---------//
        if (lCornerSwitch == 1) {           // Left Corner //
            // In an arc the lean rises by 10 × gTimeElapsed × 0.001 per call, capped at 4. With
            // gTimeElapsed = 16 it adds 0.16, reaching 4 after 25 calls.
            if (lHorseLRRotZ[lHorse] < 4) {
                lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse]+10*RunV.gTimeElapsed*0.001f;
                if (lHorseLRRotZ[lHorse] > 4) {
                    lHorseLRRotZ[lHorse] = 4;
                }
            }
        } else if (lCornerSwitch == 2) {  // Right Corner //
            // On a straight after an arc, the lean eases back at the same rate and is clamped at
            // 0.
            if (lHorseLRRotZ[lHorse] > 0) {
                lHorseLRRotZ[lHorse] = lHorseLRRotZ[lHorse]-10*RunV.gTimeElapsed*0.001f;
                if (lHorseLRRotZ[lHorse] < 0) {
                    lHorseLRRotZ[lHorse] = 0;
                }
            }
        } else {
            // Where lCornerSwitch is 0, the lean snaps to 0 instead of easing.
            lHorseLRRotZ[lHorse] = 0;
        }
        
        //--------- Calculate Horse Moving Control Wire Movement when Running in Straight Line ---------//
        if (RunV.gRacRunLeftBoom[lHorse] > 0) {
            if (lHorseLRBoomMoveZ[lHorse]==0) {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse]+40*RunV.gTimeElapsed*0.001f;
                if (lHorseLRBoomZ[lHorse] > 1) {
                    lHorseLRBoomZ[lHorse] = 1;
                    lHorseLRBoomMoveZ[lHorse] = 1;
                    // With gTimeElapsed = 16 the step is 0.64, so each half-swing takes 2 calls. A
                    // count of 2 gives one full swing out and back.
                    RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
                }
            } else if (lHorseLRBoomMoveZ[lHorse]==1) {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse]-40*RunV.gTimeElapsed*0.001f;
                if (lHorseLRBoomZ[lHorse] < 0) {
                    lHorseLRBoomZ[lHorse] = 0;
                    lHorseLRBoomMoveZ[lHorse] = 0;
                    RunV.gRacRunLeftBoom[lHorse] = RunV.gRacRunLeftBoom[lHorse] - 1;
                }
            }
        } else if (RunV.gRacRunRightBoom[lHorse] > 0) {
            // This mirrors the left case, swinging to −1 and back to 0 and consuming
            // gRacRunRightBoom.
            if (lHorseLRBoomMoveZ[lHorse]==0) {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse]-40*RunV.gTimeElapsed*0.001f;
                if (lHorseLRBoomZ[lHorse] < -1) {
                    lHorseLRBoomZ[lHorse] = -1;
                    lHorseLRBoomMoveZ[lHorse] = 1;
                    RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
                }
            } else if (lHorseLRBoomMoveZ[lHorse]==1) {
                lHorseLRBoomZ[lHorse] = lHorseLRBoomZ[lHorse]+40*RunV.gTimeElapsed*0.001f;
                if (lHorseLRBoomZ[lHorse] > 0) {
                    lHorseLRBoomZ[lHorse] = 0;
                    lHorseLRBoomMoveZ[lHorse] = 0;
                    RunV.gRacRunRightBoom[lHorse] = RunV.gRacRunRightBoom[lHorse] - 1;
                }
            }
        } else {
            // When neither counter is positive, the swing snaps to 0; lHorseLRBoomMoveZ is not
            // reset here.
            lHorseLRBoomZ[lHorse] = 0;	
        }

        //Add in Boom Movment into Rotation//
        lHorseRot[lHorse].z = lHorseLRRotZ[lHorse]+lHorseLRBoomZ[lHorse];
    
        // ----------	Calculate Inner turn radius ------------//
        if (RunV.gRacRunTempVer[lHorse] > RunV.gRacRunVer[lHorse]) {      // Horse will run outer circle //
            // The step is 20 × gTimeElapsed × 0.001, so with gTimeElapsed = 16 it is 0.32 and
            // reaches the cap of 2 in 7 calls.
            lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse]+20*RunV.gTimeElapsed*0.001f;
            if (lHorseLRRotY[lHorse] > 2) { lHorseLRRotY[lHorse] = 2;}
            // Storing the current lane means the next call only reacts to a further change.
            RunV.gRacRunTempVer[lHorse] = RunV.gRacRunVer[lHorse];
        } else if (RunV.gRacRunTempVer[lHorse] < RunV.gRacRunVer[lHorse]) { // Horse will run inner circle //
            lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse]-20*RunV.gTimeElapsed*0.001f;
            if (lHorseLRRotY[lHorse] < -2) { lHorseLRRotY[lHorse] = -2;}
            RunV.gRacRunTempVer[lHorse] = RunV.gRacRunVer[lHorse];
        } else if (RunV.gRacRunTempHor[lHorse] != RunV.gRacRunHor[lHorse]) {      // Horse will run straight forward //
            if (lHorseLRRotY[lHorse] > 0) {
                lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse]-20*RunV.gTimeElapsed*0.001f;
                if (lHorseLRRotY[lHorse] < 0) { lHorseLRRotY[lHorse] = 0; }
            } else if (lHorseLRRotY[lHorse] < 0) {
                lHorseLRRotY[lHorse] = lHorseLRRotY[lHorse]+20*RunV.gTimeElapsed*0.001f;
                if (lHorseLRRotY[lHorse] > 0) { lHorseLRRotY[lHorse] = 0; }
            }
            RunV.gRacRunTempHor[lHorse] = RunV.gRacRunHor[lHorse];
        }

        // This adds the eased yaw offset to the heading set earlier in this call.
        lHorseRot[lHorse].y = lHorseRot[lHorse].y + lHorseLRRotY[lHorse];
    }
}
