/*
 * Steers the character from device tilt through a CharacterController each frame, but only while
 * the shared StartController reports the game started, the level not ended and no obstacle hit. In
 * that state it also sets the StartController's speed from the z position, leans the local
 * rotation toward the tilt and picks a sprite row and rate on the same object's
 * AnimatedCharTextureUV. Otherwise it shows an idle or crash frame. Main looks up both references
 * that Update relies on.
 */
using System;
using UnityEngine;

[Serializable]
public class AccelerometerMover
	: MonoBehaviour
{
    public CharacterController controller;
    public float maneuverSpeed = 15.0f;
    public float boatPosZ;
    public float moveHorz;
    public float moveVert;
    private Vector3 velocity = Vector3.zero;
    private Vector3 resetPos = new Vector3(0, 38.8f,-989.5f);
    public StartController startScript;
	
    // Use this for initialization
    public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
        AnimatedCharTextureUV charSprite = (AnimatedCharTextureUV)GetComponent(typeof(AnimatedCharTextureUV));

        // Each axis is scaled by maneuverSpeed, so with the default 15 a tilt of 0.2 gives 3. The
        // rotation and sprite thresholds below compare against these scaled values.
        moveHorz = maneuverSpeed * Input.acceleration.x;
        moveVert = maneuverSpeed * Input.acceleration.y;

        Vector3 xz = controller.velocity;
        xz.y = 0;

        Vector3 move = new Vector3(moveHorz, 0, moveVert);
        move.y = 0;
        move.Normalize();

        Vector2 tiltSize = new Vector2(Mathf.Abs(moveHorz), Mathf.Abs(moveVert));

        if (startScript.gameStarted && startScript.endLevel == false && startScript.hitObstacle == false)
        {
            // Example with maneuverSpeed 15, tilt x 0.2 and y 0.1: moveHorz 3 and moveVert 1.5
            // give a unit direction of about (0.894, 0, 0.447). Multiplying by 15 * 4.5 = 67.5
            // gives about (60.4, 0, 30.2), before gravity and deltaTime are applied.
            if(tiltSize.x != 0 && Input.acceleration.y != 0)
                move *= maneuverSpeed * (tiltSize.y + tiltSize.x);
            move += velocity;
            move += Physics.gravity * 2.5f;
            move *= Time.deltaTime;

            controller.Move(move);
            velocity = Vector3.zero;
          

            boatPosZ = this.transform.position.z;
            // Above -850 the speed is 0.035, below -1080 it is 0.01, and anything between, such as
            // -900, gets 0.02.
            if (boatPosZ > -850.0f)
                startScript.speed = 0.035f;
            else if (boatPosZ < -1080.0f)
                startScript.speed = 0.01f;
            else
                startScript.speed = 0.02f;

            // Within ±2 the y component of the rotation quaternion eases toward zero by 0.01 per
            // frame until it is inside ±0.01. From 2 to 3 nothing changes. Past 3 it steps 0.02
            // per frame, checked before the step, so it can reach 0.27.
            if (moveHorz < 2 && moveHorz > -2)
            {
                if (this.transform.localRotation.y >= .01f)
                {
                    var rotation = this.transform.localRotation;
                    rotation.y -= .01f;
                    this.transform.localRotation = rotation;
                }
                else if (this.transform.localRotation.y <= -.01f)
                {
                    var rotation = this.transform.localRotation;
                    rotation.y += .01f;
                    this.transform.localRotation = rotation;
                }
            }
            else if (moveHorz > 3)
            {
                if (this.transform.localRotation.y <= .25f)
                {
                    var rotation = this.transform.localRotation;
                    rotation.y += .02f;
                    this.transform.localRotation = rotation;
                }
            }
            else if (moveHorz < -3)
            {
                if (this.transform.localRotation.y >= -.25f)
                {
                    var rotation = this.transform.localRotation;
                    rotation.y -= .02f;
                    this.transform.localRotation = rotation;
                }
            }

            // Sideways tilt wins over forward tilt: row 2 for right, row 1 for left, otherwise row
            // 0 at 24, 6 or 12 frames per second for forward, backward or level.
            if (moveHorz > 4)
            {
                charSprite.aniSprite(10, 4, 0, 2, 10, 8);
            }
            else if (moveHorz < -4)
            {
                charSprite.aniSprite(10, 4, 0, 1, 10, 8);
            }
            else if (moveVert > 4)
            {
                charSprite.aniSprite(10, 4, 0, 0, 10, 24);
            }
            else if (moveVert < -4)
            {
                charSprite.aniSprite(10, 4, 0, 0, 10, 6);
            }
            else
            {
                charSprite.aniSprite(10, 4, 0, 0, 10, 12);
            }
        }
        else
        {
            // Idle holds a single frame, column 1 of row 0. After a hit, the row 3 animation plays
            // at 6 frames per second.
            if (!startScript.hitObstacle)
                charSprite.aniSprite(10, 4, 1, 0, 1, 1);
            else
                charSprite.aniSprite(10, 4, 0, 3, 10, 6);
        }
	}

    public virtual void ResetCharacter()
    {
        this.transform.position = resetPos;
    }

    public virtual void Main ()
	{
        controller = (CharacterController)GetComponent(typeof(CharacterController));
        startScript = (StartController)UnityEngine.Object.FindObjectOfType(typeof(StartController));
	}
	
}
