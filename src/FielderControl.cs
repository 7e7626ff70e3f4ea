/*
 * Controls how one fielder reacts to the ball. ChaseBall starts a coroutine that waits, then has
 * the movement component run to the target. When the object named ballName enters this fielder's
 * trigger during a chase, the fielder plays a grab, and throwBack waits animationDelay and throws
 * the ball to the nearer wicket. ResetFielder then sends the fielder home after the throw's flight
 * time. Both wickets are static, so every fielder shares them, and getRandomPointAround picks x-z
 * points near the fielder inside the field bounds.
 */
using UnityEngine;
using System.Collections;

public class FielderControl : MonoBehaviour, IFielder {
	private IBowlerMoveable movementControl;
	private IAnimatable animationControl;
	private static Wicket wicket1;
	private static Wicket wicket2;
	private ICamera cam;

	public float throwBackSpeed;
	public string ballName;
	public float radius;
	public float maxFieldX;
	public float maxFieldZ;
	public float animationDelay;
	public bool isStar;

	private Vector3 chasePos;
	private bool chaseBall = false;

	public BoxCollider collider;
	private BallControl ball;

	public Vector3 batsmanPos;
	public float minDistanceFromBatsman;

	/// <summary>
	/// True from the end of the grab delay until ResetFielder runs or a new chase starts; while it
	/// is true, a touch outside a chase shows no "!".
	/// </summary>
	private bool hasTouchedBall;

	private Coroutine chase;

	private GameObject smilie;
	private TextMesh textControl;

	void Awake() {
		smilie = transform.Find("Smilie").gameObject;
		textControl = smilie.GetComponent<TextMesh>();
		smilie.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		movementControl = GetComponent<IBowlerMoveable>();
		animationControl = GetComponent<IAnimatable>();
		collider = GetComponent<BoxCollider>();
		cam = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<ICamera>();
		if (wicket1 == null) {
			wicket1 = GameObject.FindGameObjectWithTag("Wicket1").GetComponent<Wicket>();
		}
		if (wicket2 == null) {
			wicket2 = GameObject.FindGameObjectWithTag("Wicket2").GetComponent<Wicket>();
		}
	}

	public void StopChasing() {
		// chaseIt is started from an IEnumerator, so it is stopped through its Coroutine.
		if (chase != null) StopCoroutine(chase);
		chaseBall = false;
	}

	public void SetPosition(Vector3 pos) {
		transform.position = pos;
	}
	
	/// <summary>
	/// Marks the fielder as chasing even when reallyChase is false, so a ball that reaches it still
	/// triggers the grab and throw although the fielder never moves.
	/// </summary>
	public void ChaseBall(Vector3 target, float t, bool reallyChase) {
		if (chase != null) StopCoroutine(chase);
		chaseBall = true;
		hasTouchedBall = false;
		if (reallyChase) {
			chase = StartCoroutine(chaseIt(target,t));
		}
	}

	public void SetRadius(float f) {
		radius = f;
	}
	
	IEnumerator chaseIt(Vector3 target, float t) {
		yield return new WaitForSeconds(t);
		movementControl.MoveTo(target, CanThrowBall);
	}

	void CanThrowBall() {
	}

	public void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == ballName) {
			ball = other.gameObject.GetComponent<BallControl>();
			if (chaseBall) {
				animationControl.SetEnabled(true);
				// With the collider off, no further trigger hits arrive during the grab and throw;
				// ResetFielder turns it back on after the flight time.
				collider.enabled = false;
				cam.DontFollow();
				animationControl.SetState(FielderStates.STATE_GRAB);
				// throwBack is started by name, which lets this StopCoroutine by name cancel a
				// pending one before it restarts.
				StopCoroutine("throwBack");
				StartCoroutine("throwBack", animationDelay);
				hasTouchedBall = false;
			} else {
				if (!hasTouchedBall) {
					smilie.SetActive(true);
					textControl.text = "!";
					Invoke("ResetText", 1);
				}
			}
		}
	}

	void ResetText() {
		if (isStar) {
			textControl.text = "*";
		} else {
			smilie.SetActive(false);
		}
	}

	public void MakeStar() {
		isStar = true;
		smilie.SetActive(true);
		textControl.text = "*";
	}

	IEnumerator throwBack(float del) {
		wicket1.setEnabled(false);
		wicket2.setEnabled(false);
		yield return new WaitForSeconds(del);
		chaseBall = false;
		hasTouchedBall = true;
		if (ball != null) {
			ball.setPos(new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z + 0.5f));
			Vector3 ballPos = ball.getPos();
			// With int arguments Random.Range excludes its upper bound, so minBounces is 2, the
			// last MoveToPos argument is also 2, and the third is an integer from 60 to 79.
			int minBounces = Random.Range(2,3);
			// Uses the same formula as GetReturnTime, measured from the world origin: a fielder at
			// (30, 0, 40) with throwBackSpeed 25 gives 50 / 25 = 2 seconds.
			float flightTime = Vector3.Distance(transform.position, Vector3.zero)/throwBackSpeed;
			bool hitDirectly = isStar;
			TutorialControl.instance.FielderThrewBall(ref hitDirectly);
			ball.SetDirectHit(hitDirectly);
			// Targets whichever wicket is nearer the ball and re-enables only that one; the other
			// stays disabled from the start of throwBack.
			if (Vector3.Distance(ballPos, wicket1.getPos()) > Vector3.Distance(ballPos, wicket2.getPos())) {
				Vector3 pos = wicket2.getPos();
				wicket2.setEnabled(true);
				// Non-star throws aim 0.3 units off the wicket in x: a fielder at positive x aims
				// at wicket x - 0.3, otherwise at x + 0.3.
				if (!isStar) {
					if (transform.position.x > 0) {
						pos = new Vector3(pos.x - 0.3f, pos.y, pos.z);
					} else {
						pos = new Vector3(pos.x + 0.3f, pos.y, pos.z);
					}
				}
				ball.MoveToPos(pos, flightTime, Random.Range(60,80), minBounces, Random.Range(minBounces,3));
			} else {
				Vector3 pos = wicket1.getPos();
				wicket1.setEnabled(true);
				if (!isStar) {
					if (transform.position.x > 0) {
						pos = new Vector3(pos.x - 0.3f, pos.y, pos.z);
					} else {
						pos = new Vector3(pos.x + 0.3f, pos.y, pos.z);
					}
				}
				ball.MoveToPos(pos, flightTime, Random.Range(60,80), minBounces, Random.Range(minBounces,3));
			}
			StartCoroutine(ResetFielder(flightTime));
			animationControl.ResetAnimation();
		}
	}

	IEnumerator ResetFielder(float time) {
		yield return new WaitForSeconds(time);
		movementControl.MoveToDefault();
		collider.enabled = true;
		hasTouchedBall = false;
	}

	public float GetReturnTime(Vector3 toPos) {
		return Vector3.Distance(toPos, Vector3.zero) / throwBackSpeed;
	}

	/// <summary>
	/// With closest set, returns the fielder's own position, y included. Otherwise it keeps drawing
	/// points from a square of half-size radius around the fielder until one lies within ±maxFieldX
	/// and ±maxFieldZ and at least minDistanceFromBatsman from batsmanPos, so the loop ends only if
	/// that square overlaps the allowed area.
	/// </summary>
	public Vector3 getRandomPointAround(bool farthest = false, bool closest = false) {
		if (closest) {
			return transform.position;
		}

		bool found = false;
		Vector3 point = Vector3.zero;

		bool isTutorial = false;
		TutorialControl.instance.ChoosingPosition(ref isTutorial);

		// The tutorial can force a point 6 units from the origin toward the fielder, skipping the
		// random search; only x and z, the field plane, are used here.
		if (isTutorial) {
			Vector3 direction = new Vector3(transform.position.x - point.x, 0, transform.position.z - point.z);
			direction.Normalize();
			int step = 6;
			point = new Vector3(point.x + step*direction.x, 0, point.z + step*direction.z);
			found = true;
		}
		while (!found) {
			found = true;
			point = new Vector3(transform.position.x + Random.Range(-radius, radius), 0, transform.position.z + Random.Range(-radius, radius));
			if (Mathf.Abs(point.x) > maxFieldX || Mathf.Abs(point.z) > maxFieldZ || Vector3.Distance(point, batsmanPos) < minDistanceFromBatsman) {
				found = false;
			}
		}
		// farthest replaces the sampled point with a shift of exactly radius, along z when |x| >
		// |z| and along x otherwise. check is 1 if only the + shift fits, 2 if only the - shift
		// fits, and 3 if both fit (then ran > 50, 49 values of 100, picks -); 0 keeps the
		// coordinate. Example: maxFieldZ 10, p.z 8, radius 3 gives 11 out and 5 in, so targetZ is
		// 5.
		if (farthest) {
			Vector3 p = transform.position;
			float targetZ = p.z;
			float targetX = p.x;
			if (Mathf.Abs(p.x) > Mathf.Abs(p.z)) {
				float s = radius;
				int check = 0;
				if ((s + p.z) < maxFieldZ) {
					check = 1;
					if ((p.z-s) > -maxFieldZ) {
						check = 3;
					}
				} else if ((p.z-s) > -maxFieldZ) {
					check = 2;
				}
				switch (check) {
				case 1:
					targetZ = p.z + s;
				break;
				case 2:
					targetZ = p.z - s;
				break;
				case 3:
					int ran = Random.Range(0, 100);
					if (ran > 50) {
						targetZ = p.z - s;
					} else {
						targetZ = p.z + s;
					}
				break;
				default:
					targetZ = p.z;
				break;
				}
			} else {
				float s = radius;
				int check = 0;
				if ((s + p.x) < maxFieldX) {
					check = 1;
					if ((p.x-s) > -maxFieldX) {
						check = 3;
					}
				} else if ((p.x-s) > -maxFieldX) {
					check = 2;
				}
				switch (check) {
				case 1:
					targetX = p.x + s;
				break;
				case 2:
					targetX = p.x - s;
				break;
				case 3:
					int ran = Random.Range(0, 100);
					if (ran > 50) {
						targetX = p.x - s;
					} else {
						targetX = p.x + s;
					}
				break;
				default:
					targetX = p.x;
				break;
				}
			}
			point = new Vector3(targetX, 0, targetZ);
		}
		return point;
	}
}
