/*
 * Animates the batted ball along the waypoints of the selected shot. ShotProjectile reads
 * position, scale, speed, angle and height arrays from PlayerShotSelection.currentShotAttr and
 * mirrors x for left-handed batsmen. It then moves the ball one segment at a time, adding a sine
 * arc on y and interpolating scale, while sorting order and shadow alpha follow the height. At the
 * end it reports the score, clears BallMovement's bowled flag and hides the ball. After 0.6 s it
 * sets the batsman's ball-over state unless a bounce hit was flagged.
 */
using UnityEngine;
using System.Collections;

public class BallShotProjectile : MonoBehaviour
{
    public AnimationCurve shortProjectileCurve;

    public Vector3[] shotWayPoints;
    public float[] curveAngleList;
    public float[] curveHeightList;
    PlayerShotSelection playerShotSelection;
    int wayPointsLength;
    public Vector3[] shotWayScale;
    public float[] speedList;
    Color ballColor;

    public float shotAmpValue;
    PlayerAnimation playerAnimationScript;
    MatchData md;
    public float distance;
    BallMovement ballmove;
    public GameObject ballLineEffect;

    void Awake()
    {
        ballColor = GetComponent<SpriteRenderer>().color;
        playerShotSelection = FindObjectOfType<PlayerShotSelection>();
        playerAnimationScript = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerAnimation>();
        md = FindObjectOfType<MatchData>();
        ballmove = GetComponent<BallMovement>();
    }
    public float shotAngle;
    public float shotacc;
    public IEnumerator ShotProjectile()
    {
        int count = 0;
        var multiply = md.currentBatsman.battingType.Equals("Right Handed") ? 1 : -1;
        // posValues and scaleValues are flat x,y pairs, so the waypoint count is half their
        // length; e.g. 6 values give 3 waypoints, read at indices (0,1), (2,3), (4,5).
        wayPointsLength = playerShotSelection.currentShotAttr.posValues.Length / 2;
        shotWayPoints = new Vector3[wayPointsLength];
        shotWayScale = new Vector3[wayPointsLength];
        speedList = playerShotSelection.currentShotAttr.speedValues;

        GetComponent<SpriteRenderer>().color = new Color(ballColor.r, ballColor.g, ballColor.b, 1);
        for (int i = 0, j = 1; i < wayPointsLength; i++, j += 2)
        {
            shotWayPoints[i] = new Vector3(playerShotSelection.currentShotAttr.posValues[j - 1] * multiply, playerShotSelection.currentShotAttr.posValues[j]);
            shotWayScale[i] = new Vector3(playerShotSelection.currentShotAttr.scaleValues[j - 1], playerShotSelection.currentShotAttr.scaleValues[j]);
        }
        curveAngleList = playerShotSelection.currentShotAttr.angleValues;
        curveHeightList = playerShotSelection.currentShotAttr.heightValues;
        GetComponent<SpriteRenderer>().sortingLayerName = "Fielder";
        // For shot indices 2 and 3 the ball is first placed on the opening waypoint and a frame
        // passes before the line effect is enabled; the effect is switched off again after the
        // first segment.
        if (playerShotSelection.shotIndex == 2 || playerShotSelection.shotIndex == 3)
        {
            transform.position = shotWayPoints[count];
			yield return new WaitForEndOfFrame();
			ballLineEffect.SetActive(true);
        }
        while (true)
        {
            Vector3 currentWP = shotWayPoints[count];
            Vector3 targetWP = shotWayPoints[(count + 1) % (shotWayPoints.Length)];

            Vector3 currentScale = shotWayScale[(count)];
            Vector3 targetScale = shotWayScale[(count + 1) % (shotWayScale.Length)];

            shotAngle = 0;
            shotacc = 0;
            shotAmpValue = 0;
            distance = 0;
            Vector3 prev = Vector3.zero;

            do
            {
                // shotacc is the 0–1 progress along the current segment; a larger speedList[count]
                // makes it rise faster, so the segment finishes sooner.
                shotacc += speedList[count] * TimeProperty.deltaTime * Time.timeScale;
                shotacc = Mathf.Clamp01(shotacc);
                // PingPong(2·curve, 1) rises from 0 to 1 as the curve goes 0 to 0.5 and falls back
                // to 0 at 1, so the arc peaks mid-segment; e.g. a curve value of 0.25 gives half
                // of curveAngleList[count].
                shotAngle = Mathf.Lerp(0, curveAngleList[count], Mathf.PingPong(2.0f * shortProjectileCurve.Evaluate(shotacc), 1.0f));

                Vector3 currentPos = Vector3.Lerp(currentWP, targetWP, shotacc);

                // The lift is sin(angle)·height, so an angle of 90 adds the full curveHeightList
                // value and 0 adds none.
                shotAmpValue = Mathf.Sin(shotAngle * Mathf.Deg2Rad) * curveHeightList[count];
                transform.position = currentPos + new Vector3(0, shotAmpValue, 0);

                // Sorting bands: y below 0 gives 10, between 0 and 0.66 gives 0, between 0.66 and
                // 1.14 gives -20; y exactly 0 or 0.66, or 1.14 and above, keeps the previous
                // order.
                if (transform.position.y < 0)
                {
                    GetComponent<SpriteRenderer>().sortingOrder = 10;
                }
                else
                {
                    if (transform.position.y > 0 && transform.position.y < 0.66f)
                    {
                        GetComponent<SpriteRenderer>().sortingOrder = 0;
                    }
                    else if (transform.position.y > 0.66f && transform.position.y < 1.14f)
                    {
                        GetComponent<SpriteRenderer>().sortingOrder = -20;
                    }
                }
                // Only on the first segment, the shadow is hidden while above y 1.14 and otherwise
                // shown, except for shot index 0.
                if (count == 0)
                {
                    if (ballmove.ballshadow.transform.position.y > 1.14f)
                    {
                        GetComponent<BallMovement>().ballshadow.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                    }
                    else
                    {
                        if (playerShotSelection.shotIndex != 0)
                        {
                            GetComponent<BallMovement>().ballshadow.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 1);
                        }
                    }
                }
                distance += Vector3.Distance(prev, transform.position);
                transform.localScale = Vector3.Lerp(currentScale, targetScale, shotacc);
                prev = transform.position;

                yield return new WaitForSeconds(TimeProperty.deltaTime);
            } while (shotacc < 1f);


            yield return new WaitForSeconds(TimeProperty.deltaTime);
            count += 1;

            if (count == 1)
            {
                GetComponent<BallMovement>().ballshadow.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
                ballLineEffect.SetActive(false);
            }
            // The loop stops when count reaches the last waypoint, so N waypoints give N−1
            // segments; e.g. 3 waypoints run 0→1 and 1→2.
            if (count == shotWayPoints.Length - 1)
            {
                break;
            }
        }

        playerShotSelection.UpdateCurrentBall(playerShotSelection.currentBallScore);
        GetComponent<BallMovement>().ballisBowled = false;
        BallVisibleStatus(true);
        GetComponent<BallMovement>().currentBallOver = true;
        playerShotSelection.CurrentRunImageShow();

        yield return new WaitForSeconds(0.6f);
        if (!md.playerBounceHit)
        {
            playerAnimationScript.SetBallOverState();
        }
    }

    /// <summary>
    /// Passing true sets alpha to 0, hiding the ball; false makes it opaque, keeping the colour
    /// read in Awake.
    /// </summary>
    public void BallVisibleStatus(bool isHide)
    {
        GetComponent<SpriteRenderer>().color = new Color(ballColor.r, ballColor.g, ballColor.b, isHide ? 0 : 1);
    }
}
