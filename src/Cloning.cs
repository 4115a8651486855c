/*
 * Builds an endless road ahead of a moving object and fills it with pooled coins, power-ups and
 * traffic. Start creates every pooled object inactive and lays four platform pieces end to end
 * along z. Each frame, Update reads the mover's z and runs two timers that drop coins and a
 * power-up at the front platform. Once the rear platform is far enough behind, Update moves it to
 * the front, retires passed cars and calls SelectSpwanPoint, which picks spawn points on the front
 * platform and hands each to SelectCartoSpwan to place one car.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Cloning : MonoBehaviour
{
	public GameObject T1, T2, T3,T4;
	public GameObject Coin;
	Transform SpwanPoint;
	Transform CoinSpwanPoint;
	public GameObject MoverRef;
	GameObject temp;
	/// <summary>
	/// Start instantiates indices 0 and 1, so both slots must be filled; the copy chosen by
	/// RandPower is placed by the power-up timer.
	/// </summary>
	public GameObject[] PowerUps=new GameObject[2];
	/// <summary>
	/// Start instantiates all ten entries, and SelectCartoSpwan picks among the pooled copies by
	/// index 0 to 9.
	/// </summary>
	public GameObject[] vehicles = new GameObject[10];
	/// <summary>
	/// Kept in road order: index 0 is the rearmost piece and index 3 the frontmost, whose
	/// spawn-point children are used for coins, power-ups and cars.
	/// </summary>
	public List<GameObject> platforms = new List<GameObject>();
	public List<GameObject> Traffic = new List<GameObject>();
	public List<GameObject> Coins= new List<GameObject>();
	public List<GameObject> PowerUp= new List<GameObject>();
	GameObject tempCar;
	GameObject tempCoin;
	GameObject tempPowerUp;
	/// <summary>
	/// Last spawn point and car index chosen; the starting values lie outside 1–4 and 0–9, so the
	/// first pick is never rejected.
	/// </summary>
	int PrerandPoint = 10;
	int PrerandCar = 12;
	float CarZ;

	public float DistanceToRecycle = 40;
	float timer, timerMax;
	float Powtimer, PowtimerMax;
	int RandPower;
	// Use this for initialization
	void Start ()
	{
		timerMax = 5;
		PowtimerMax = 13;
		RandPower = UnityEngine.Random.Range (0, 2);

		CarZ = MoverRef.transform.position.z;
		for (int i = 1; i<= 5; i++) {
			tempCoin = Instantiate (Coin);
			tempCoin.SetActive (false);
			Coins.Add (tempCoin);	
		}
		for (int i = 0; i< 2; i++) {
			tempPowerUp = Instantiate (PowerUps[i]);
			tempPowerUp.SetActive (false);
			PowerUp.Add (tempPowerUp);	
		}
		for (int i = 0; i< 10; i++) {
			tempCar = Instantiate (vehicles[i]);
			tempCar.SetActive (false);
			Traffic.Add (tempCar);	
		}
		for (int i = 0; i <=3; i++) {
			if (i == 0) {
				temp = Instantiate (T1);
				temp.SetActive (true);
			} else if (i == 1) {
				temp = Instantiate (T2);
				temp.SetActive (true);
			} else if (i == 2) {
				temp = Instantiate (T3);
				temp.SetActive (true);
			} else if (i == 3) {
				temp = Instantiate (T4);
				temp.SetActive (true);
			} 

			// The first piece stays at the origin; each later one is offset by 28 times both the
			// previous piece's and its own z scale, e.g. with z scale 1 the pieces sit at z 0, 56,
			// 112 and 168.
			Vector3 newPos = new Vector3 ();
			if (platforms.Count > 0) {	
				newPos = platforms [platforms.Count - 1].transform.position;	
				newPos.z += platforms [platforms.Count - 1].transform.localScale.z * 28;
				newPos.z += temp.transform.localScale.z * 28;	
			} 

			temp.transform.position = newPos;
			platforms.Add (temp);
		
		}
	

	}

	// Update is called once per frame
	void Update ()
	{	
		CarZ = MoverRef.transform.position.z;
		timer += Time.deltaTime;
		Powtimer += Time.deltaTime;
		if (timer >= timerMax) {
			CoinSpwanPoint = platforms [3].transform.FindChild ("CoinSpwanPoint");	
			float CoinX = CoinSpwanPoint.transform.position.x;
			float CoinZ = CoinSpwanPoint.transform.position.z;
			for (int i = 0; i < 5; i++) {
				// Coins behind the mover go back to the pool; inactive coins are then lined up 3
				// units apart from the front spawn point (z + 0, 3, 6, 9, 12), while coins still
				// ahead keep their places.
				if (CarZ > Coins [i].transform.position.z) {
					Coins [i].SetActive (false);
				}
				if (Coins [i].activeInHierarchy == false) {
					Coins [i].transform.position = new Vector3 (CoinX, 1, CoinZ + i * 3); 
					Coins [i].SetActive (true);
				}
			}
				// Reset to zero rather than reduced by timerMax, so any time past 5 seconds is
				// dropped.
				timer = 0;
		}	

		if (Powtimer >= PowtimerMax) {
			CoinSpwanPoint = platforms [3].transform.FindChild ("CoinSpwanPoint");	
			float CoinX = CoinSpwanPoint.transform.position.x;
			float CoinZ = CoinSpwanPoint.transform.position.z;
			if (RandPower == 0) {
				PowerUp [0].transform.position = new Vector3 (CoinX, 1, CoinZ); 
				PowerUp [0].SetActive (true);
				}
			else {
				PowerUp [1].transform.position = new Vector3 (CoinX, 1, CoinZ); 
				PowerUp [1].SetActive (true);
			}
			Powtimer = 0;
			// Rerolled after placing, so the next drop 13 seconds later picks power-up 0 or 1
			// afresh; the int Range excludes its upper bound.
			RandPower = UnityEngine.Random.Range (0, 2);
		}
		// Once the rear piece is more than DistanceToRecycle behind the mover it is moved past the
		// front piece, keeping the list in road order so index 3 stays the front.
		if (platforms [0].transform.position.z + DistanceToRecycle < CarZ) {
			GameObject temp = platforms [0];
			platforms.Remove (temp); 
		
			Vector3 newPos = new Vector3 (); 
			if (platforms.Count > 0) {
				newPos = platforms [platforms.Count - 1].transform.position; 
			
				newPos.z += platforms [platforms.Count - 1].transform.localScale.z * 28;
				newPos.z += temp.transform.localScale.z * 28;
			}
			temp.transform.position = newPos; 
			platforms.Add (temp);
			// Cars the player has passed go back to the pool, as the passed coins do.
			for (int i = 0; i < 10; i++) {
				if (CarZ > Traffic [i].transform.position.z) {
					Traffic [i].SetActive (false);
				}
			}
			// Cars are retired before spawning so the ones just freed can be reused at the new
			// front piece.
			SelectSpwanPoint ();
		}
		
	}
	void SelectSpwanPoint(){
		// Range(1,5) gives 1 to 4 and the loop runs SpawnCount + 1 times, so 2 to 5 points are
		// filled per recycle.
		int SpawnCount = UnityEngine.Random.Range (1, 5);
		for (int i = 0; i <= SpawnCount; i++) {
			int Point = UnityEngine.Random.Range (1, 5); 
			// Rerolls until the point differs from the previous pick, so two consecutive cars
			// never share a point, though non-adjacent picks can.
			while (true) {
				if (PrerandPoint == Point) {
					Point = UnityEngine.Random.Range (1, 5);  
				} else {
					PrerandPoint = Point ;
					if (Point == 1) {
						SpwanPoint = platforms [3].transform.FindChild ("SpwanPoint1");
					}
					if (Point == 2) {
						SpwanPoint = platforms [3].transform.FindChild ("SpwanPoint2");
					}
					if (Point == 3) {
						SpwanPoint = platforms [3].transform.FindChild ("SpwanPoint3");
					}
					if (Point == 4) {
						SpwanPoint = platforms [3].transform.FindChild ("SpwanPoint4");
					}
					break;
				}
			}
			SelectCartoSpwan ();
		}
		// Resetting to an out-of-range value lets the next call start with any point.
		PrerandPoint = 10;
	}

	/// <summary>
	/// Places one pooled car at SpwanPoint, which the caller must set first. PrerandCar is not
	/// reset, so the no-repeat rule carries over between calls, and if the chosen car is already
	/// active it is left alone and this point gets no car.
	/// </summary>
	void SelectCartoSpwan(){
		float SpwanX = SpwanPoint.transform.position.x;
		float SpwanZ = SpwanPoint.transform.position.z;
		int Car = UnityEngine.Random.Range (0,10);
		while (true) {
			if (PrerandCar == Car) {
				Car = UnityEngine.Random.Range (0, 10);  
			} else {
				PrerandCar = Car ;
				// Each branch does the same for its own index: the car takes the spawn point's x
				// and z at y -0.16 and is activated.
				if (Car == 0 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 1 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 2 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 3 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 4 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 5 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 6 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 7 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 8 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}
				if (Car == 9 && Traffic [Car].activeInHierarchy == false) {
					Traffic [Car].transform.position = new Vector3 (SpwanX, -0.16f, SpwanZ); 
					Traffic [Car].SetActive (true);
				}

				break;
			}
		}
	}
}
