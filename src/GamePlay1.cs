/*
 * Runs one treatment level: each frame, Update tests whether dragged tool markers sit inside
 * rectangles spanned by pairs of scene corner objects, and on a hit it plays effects and advances
 * that spot's state. Progress is kept in string tags used as integers ("1" pending, "2" or other
 * values done), in the shared st_ObjCount counter and in tweezerObjDone. When the first tool set
 * is finished Update switches to the second set, and when that is finished it hides the toolbox.
 * Coroutines handle timed follow-ups, the toolbox open and close animation and the idle toolbox
 * wobble. The static flags let other scripts see whether a task is animating.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Almost every lookup goes through GameObject.Find by name, so renaming a scene object breaks this
/// class at run time.
/// </summary>
public class GamePlay1 : MonoBehaviour {
	 /// <summary>
	 /// True while the toolbox is opened or opening; with displayDone it forms the toolbox state:
	 /// both false means closed, true and false means opening, both true means open, false and true
	 /// means closing.
	 /// </summary>
	 private bool isToolDisplay;
	 /// <summary>
	 /// Set only when an open or close animation finishes, so ontoolBox ignores calls made
	 /// mid-animation.
	 /// </summary>
	 private bool displayDone;
	 /// <summary>
	 /// Static and public so other scripts can read it; ontoolBox refuses to toggle the toolbox
	 /// while it is true.
	 /// </summary>
	 public static bool isTaskPerforming;
	 /// <summary>
	 /// False during the first tool set and true during the second; ontoolBox uses it to pick which
	 /// four tools to show.
	 /// </summary>
	 private bool firstToolsDone;
	 /// <summary>
	 /// Set when the first tool set completes; postXray then starts Drag.postFirstToolDone.
	 /// </summary>
	 public static bool istoolShift;
	 public GameObject xrayAdjusted;
	 public GameObject xrayTool;
	 /// <summary>
	 /// Holds gem1 to gem4 at indices 0 to 3, matched by index to the rectangles g1/g11 to g4/g44
	 /// in Update.
	 /// </summary>
	 private ArrayList gemsArray;
	 
	 public GameObject sterlizerRect;
	 public GameObject sterlizer;
	 /// <summary>
	 /// Shared progress counter, raised by gems, dry blood spots, the pimple pin, the stitch
	 /// follow-up and postDustRemover; Update compares it for exact equality with 7 and 12.
	 /// </summary>
	 private int st_ObjCount;
	 public tk2dSprite rectSpr;
	
	 /// <summary>
	 /// Holds nail1 to nail3 at indices 0 to 2, matched by index to rectangles n1/n11 to n3/n33.
	 /// </summary>
	 private ArrayList tweezerObjects; 
	 /// <summary>
	 /// Raised once per nail dropped on the tray; the first tool set needs it to equal 3.
	 /// </summary>
	 private int tweezerObjDone;
	 /// <summary>
	 /// True from the moment a nail is picked up until postTrayMove finishes, switching Update from
	 /// the pick-up loop to the drop loop.
	 /// </summary>
	 private bool trayVisible;
	 /// <summary>
	 /// Blocks a second drop during the 0.3 second wait in postTrayMove.
	 /// </summary>
	 private bool objPlaced;
	 public static bool isChange;

	 public GameObject dryBloodToolRect;
	 public GameObject dryBloodTool;

	 public GameObject pimplePinRect;
		public GameObject pimplePin;
		public GameObject stitchNeedleRect;
		public GameObject stitchNeedle;
		public GameObject cut2;

		/// <summary>
		/// Static fields keep their values across scene loads, so they are reset here before
		/// anything reads them.
		/// </summary>
		void Start ()
		{
			istoolShift=false;
			isTaskPerforming = false;
			isChange = false;
			StartCoroutine (toolboxEffect ());
			onSelection ();
			initializedObjects();
			
			// Uses the stored flag, taken as true when no value has been saved yet.
			if(PlayerPrefsX.GetBool("removeads",true))
				AdsController.showLeadboltAudioManually();
		}
		/// <summary>
		/// When moldSelected is 2, swaps the foot sprite for one whose name is built from the
		/// prefix plus selectedFun.
		/// </summary>
		void onSelection()
		{
			if(GameManager.Instance.moldSelected == 2)
			{
				GameObject.Find("foot").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("foot").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("pink foot"+GameManager.Instance.selectedFun));
			}

		}
		// Update is called once per frame
		void Update () {
		
			// Each hit test here and below checks that a position lies strictly between a
			// lower-left corner object and an upper-right corner object, here xrayp1 and xrayp2.
			if(xrayTool.transform.position.x > GameObject.Find("xrayp1").transform.position.x)
			{
				if(xrayTool.transform.position.y > GameObject.Find("xrayp1").transform.position.y)
				{
					if(xrayTool.transform.position.x < GameObject.Find("xrayp2").transform.position.x)
					{
						if(xrayTool.transform.position.y < GameObject.Find("xrayp2").transform.position.y){
							// Tag "1" means the X-ray has not been done; switching it to "2" below
							// makes this block run once and also satisfies the first-set
							// completion check.
							if(int.Parse(xrayTool.tag) == 1)
							{
								

								if(!GameObject.Find("xraySound").GetComponent<AudioSource>().isPlaying)
								{
									GameObject.Find("xraySound").GetComponent<AudioSource>().Play();
								}
								xrayTool.tag = "2";
								// Removing Drag and hiding the sprite stops the tool from being
								// dragged while the enlarged X-ray picture is shown.
								Destroy(xrayTool.GetComponent<Drag>());
								xrayTool.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

								xrayAdjusted.SetActive(true);
								iTween.PunchScale(xrayAdjusted,iTween.Hash("x",1.2f,"y",1.2f,"time",0.5f));
								isTaskPerforming = true;
								// Disables the first set's colliders so no other tool can be used
								// while the X-ray picture is up; only tools that still carry their
								// drag script are touched.
								if(GameObject.Find("xray").GetComponent<Drag>() != null)
									GameObject.Find("xray").GetComponent<BoxCollider>().enabled = false;
								if(GameObject.Find("sterlizer").GetComponent<Drag>() != null)
									GameObject.Find("sterlizer").GetComponent<BoxCollider>().enabled = false;
								if(GameObject.Find("twizer").GetComponent<Drag>() != null)
									GameObject.Find("twizer").GetComponent<BoxCollider>().enabled = false;
								if(GameObject.Find("cottonBud").GetComponent<DragAlphaDECMultiHalf>() != null)
									GameObject.Find("cottonBud").GetComponent<BoxCollider>().enabled = false;

							}
						}
					}
				}
			}
		// Corner names are built from the index: for i = 0 the box runs from g1 to g11, for i = 1
		// from g2 to g22.
		for(int i = 0;i<4;i++)
		{
			GameObject gem = (GameObject)gemsArray[i];
			if(sterlizerRect.transform.position.x > GameObject.Find("g"+(i+1)).transform.position.x)
			{
				if(sterlizerRect.transform.position.y > GameObject.Find("g"+(i+1)).transform.position.y)
				{
					if(sterlizerRect.transform.position.x < GameObject.Find("g"+(i+1)+(i+1)).transform.position.x)
					{
						if(sterlizerRect.transform.position.y < GameObject.Find("g"+(i+1)+(i+1)).transform.position.y){
							// A gem shrinks only while the sterilizer stays inside its box, losing
							// 0.01 of scale per overlapping frame.
							if(int.Parse(gem.tag) == 1){								
								// A gem at scale 1.0 needs about 70 overlapping frames to reach
								// 0.3; the next overlapping frame zeroes it, tags it "2" and adds
								// one to st_ObjCount, so each gem counts once.
								if(gem.transform.localScale.x<=0.3f)
								{
									gem.transform.localScale = new Vector2(0,0);
									gem.tag = "2";
									GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
									GameObject.Find("stars").transform.position = gem.transform.position;
									GameObject.Find("stars").particleSystem.Play();
									st_ObjCount++;
								}
								else
								{
									gem.transform.localScale = new Vector2(gem.transform.localScale.x -0.01f,gem.transform.localScale.y -0.01f);
								}

							}
						}
					}
				}
			}	

		}



			// Pick-up phase: only one nail can be held at a time, because trayVisible blocks this
			// loop until that nail has been dropped.
			if(!trayVisible)
			{
				for(int i = 0 ; i<3; i++)
				{
					GameObject tweezerObj = (GameObject)tweezerObjects[i];
					tk2dSprite pinSpr = tweezerObj.GetComponent<tk2dSprite>();
					// Tag "1" is a nail still in the foot; adding 100 (giving 101) marks it as
					// held, which the drop loop below checks for.
					if(tweezerObj != null)
					{

						if(rectSpr.transform.position.x > GameObject.Find("n"+(i+1)).transform.position.x)
						{
							if(rectSpr.transform.position.y > GameObject.Find("n"+(i+1)).transform.position.y)
							{
								if(rectSpr.transform.position.x < GameObject.Find("n"+(i+1)+(i+1)).transform.position.x)
								{
									if(rectSpr.transform.position.y < GameObject.Find("n"+(i+1)+(i+1)).transform.position.y){
										if(int.Parse(tweezerObj.tag) == 1)
										{
											tweezerObj.tag = "" + (int.Parse(tweezerObj.tag) + 100);
											tweezerObj.transform.localScale = new Vector2(0.7f,0.7f);
											trayVisible = true;
											isChange = true;
											isTaskPerforming = true;
											// Parenting the nail to the tweezer marker makes it
											// follow the tool until it is reparented to the tray.
											pinSpr.transform.position = rectSpr.transform.position; 
											pinSpr.renderer.sortingOrder=18;
											GameObject.Find("Ouch").GetComponent<AudioSource>().Play();
											pinSpr.transform.parent  = rectSpr.transform; 
											GameObject.Find("male").transform.position = pinSpr.transform.position;
											GameObject.Find("male").particleSystem.Play();
											// Slides the tray in so the held nail can be dropped
											// on it; the drop branch slides it back out.
											iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("x",2.75f,"time",0.5f,"easeType",iTween.EaseType.linear));
										}

									}
								}

							}
						}
					}
				}
				
			}
			// Drop phase: a held nail (tag over 100) inside the box from traypoin1 to traypoin2 is
			// placed on the tray.
			if(trayVisible)
			{

				for(int i = 0 ; i<3; i++)
				{
					GameObject tweezerObj = (GameObject)tweezerObjects[i];
					if(tweezerObj.transform.position.x > GameObject.Find("traypoin1").transform.position.x)
					{
						if(tweezerObj.transform.position.y > GameObject.Find("traypoin1").transform.position.y)
						{
							if(tweezerObj.transform.position.x < GameObject.Find("traypoin2").transform.position.x)
							{
								if(tweezerObj.transform.position.y < GameObject.Find("traypoin2").transform.position.y){
									if(int.Parse(tweezerObj.tag) > 100)
									{
										if(!objPlaced)
										{
											// The new tag i + 2 gives "2", "3" or "4", which is
											// neither "1" nor above 100, so neither loop matches
											// that nail again.
											tweezerObj.tag = "" + (i+2);
											tweezerObj.transform.parent = GameObject.Find("tray").transform;
											tweezerObj.transform.position = GameObject.Find("placePoint").transform.position;
											isChange = false;
											isTaskPerforming = false;
											iTween.MoveTo(GameObject.Find("tray"),iTween.Hash("x",6.180494f,"time",0.5f,"easeType",iTween.EaseType.linear));
											// Stays true until postTrayMove clears it 0.3 seconds
											// later, so the nail is placed only once even though
											// it stays in the box.
											objPlaced = true;
											StartCoroutine(postTrayMove(tweezerObj));
										}

									}
								}


							}
						}
					}
				}
			}

		

			// Dry blood spot one uses the box from db1 to db11, and db1's own tag records whether
			// it is done.
			if(dryBloodToolRect.transform.position.x > GameObject.Find("db1").transform.position.x)
			{
				if(dryBloodToolRect.transform.position.y > GameObject.Find("db1").transform.position.y)
				{
					if(dryBloodToolRect.transform.position.x < GameObject.Find("db11").transform.position.x)
					{
						if(dryBloodToolRect.transform.position.y < GameObject.Find("db11").transform.position.y)
						{
							if(int.Parse(GameObject.Find("db1").tag) == 1)
							{
								st_ObjCount++;
								GameObject.Find("db1").tag = "2";
								GameObject.Find("Ouch").GetComponent<AudioSource>().Play();
								GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
								GameObject.Find("stars").transform.position = GameObject.Find("dBlood1").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								// The loose blood piece falls to y = -9 while spinning on a loop;
								// a looping rotate tween keeps running until it is stopped.
								iTween.MoveTo(GameObject.Find("dBlood1"),iTween.Hash("y",-9f,"time",1.5f,"easeType",iTween.EaseType.linear));
								iTween.RotateTo(GameObject.Find("dBlood1"),iTween.Hash("z",720f,"speed",150f,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
								
							}

						}

					}

				}

			}
		
		// Same steps as spot one, using db2 and db22 and the dBlood2 object.
		if(dryBloodToolRect.transform.position.x > GameObject.Find("db2").transform.position.x)
			{
				if(dryBloodToolRect.transform.position.y > GameObject.Find("db2").transform.position.y)
				{
					if(dryBloodToolRect.transform.position.x < GameObject.Find("db22").transform.position.x)
					{
						if(dryBloodToolRect.transform.position.y < GameObject.Find("db22").transform.position.y)
						{
							if(int.Parse(GameObject.Find("db2").tag) == 1)
							{
								st_ObjCount++;
								GameObject.Find("db2").tag = "2";
								GameObject.Find("Ouch").GetComponent<AudioSource>().Play();
								GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
								GameObject.Find("stars").transform.position = GameObject.Find("dBlood2").transform.position;
								GameObject.Find("stars").particleSystem.Play();
								iTween.MoveTo(GameObject.Find("dBlood2"),iTween.Hash("y",-9f,"time",1.5f,"easeType",iTween.EaseType.linear));
								iTween.RotateTo(GameObject.Find("dBlood2"),iTween.Hash("z",720f,"speed",150f,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.loop));
								
							}
							
						}
						
					}
					
				}
				
			}

			if(pimplePinRect.transform.position.x > GameObject.Find("pp1").transform.position.x)
			{
				if(pimplePinRect.transform.position.y > GameObject.Find("pp1").transform.position.y)
				{
					if(pimplePinRect.transform.position.x < GameObject.Find("pp11").transform.position.x)
					{
						if(pimplePinRect.transform.position.y < GameObject.Find("pp11").transform.position.y)
						{
							// The pp1 tag makes this spot count once; the injury animator plays
							// the change on the foot.
							if(int.Parse(GameObject.Find("pp1").tag) == 1)
							{
								st_ObjCount++;
								GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
								GameObject.Find("cutSound").GetComponent<AudioSource>().Play();
								GameObject.Find("male").transform.position = GameObject.Find("injury").transform.position;
								GameObject.Find("male").particleSystem.Play();
								GameObject.Find("pp1").tag = "2";
								GameObject.Find("st1").particleSystem.Play();
								GameObject.Find("injury").GetComponent<tk2dSpriteAnimator>().Play();
							}
						}
					}
				}
			}


			if(stitchNeedleRect.transform.position.x > GameObject.Find("c1").transform.position.x)
			{
				if(stitchNeedleRect.transform.position.y > GameObject.Find("c1").transform.position.y)
				{
					if(stitchNeedleRect.transform.position.x < GameObject.Find("c11").transform.position.x)
					{
						if(stitchNeedleRect.transform.position.y < GameObject.Find("c11").transform.position.y)
						{
							// Done state sits on c11, the upper corner, unlike the other spots
							// that tag their lower corner.
							if(int.Parse(GameObject.Find("c11").tag) == 1)
							{
								// The needle loses Drag and its collider and is hidden while the
								// cut animation plays; postStitch brings it back.
								Destroy(stitchNeedle.GetComponent<Drag>());
								Destroy(stitchNeedle.GetComponent<BoxCollider>());
								isTaskPerforming = true;
								stitchNeedle.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
								GameObject.Find("c11").tag = "2";
								GameObject.Find("cut").SetActive(false);
								cut2.SetActive(true);
								cut2.GetComponent<tk2dSpriteAnimator>().Play();
								StartCoroutine(postStitch());							}
						}
					}
				}
			}

		// First tool set is complete when the X-ray is done, the counter is exactly 7, all three
		// nails are on the tray, and the switch has not yet happened.
		if(int.Parse(xrayTool.tag) == 2 &&  st_ObjCount == 7 && tweezerObjDone == 3 && !firstToolsDone)
		{
			firstToolsDone = true;
			istoolShift=true;
			isToolDisplay = true;
			// Disables the first set's colliders, so those tools stop responding once the second
			// set is in use.
			if(GameObject.Find("xray").GetComponent<Drag>() != null)
				GameObject.Find("xray").GetComponent<BoxCollider>().enabled = false;
			if(GameObject.Find("sterlizer").GetComponent<Drag>() != null)
				GameObject.Find("sterlizer").GetComponent<BoxCollider>().enabled = false;
			if(GameObject.Find("twizer").GetComponent<Drag>() != null)
				GameObject.Find("twizer").GetComponent<BoxCollider>().enabled = false;
			if(GameObject.Find("cottonBud").GetComponent<DragAlphaDECMultiHalf>() != null)
				GameObject.Find("cottonBud").GetComponent<BoxCollider>().enabled = false;

		}


		// Second set is complete when the counter reaches exactly 12 after the switch.
		if(st_ObjCount == 12 && firstToolsDone)
		{
			// Setting 22 and clearing firstToolsDone makes neither completion check match again,
			// so this block runs once.
			st_ObjCount = 22;
			 firstToolsDone = false;
			istoolShift=false;
			 isToolDisplay = true;
			GameObject.Find("toolBox").SetActive(false);
			iTween.MoveTo(GameObject.Find("healer"),iTween.Hash("x",-3.15f,"time",0.5f,"easeType",iTween.EaseType.linear));

		}

		  // Android back key leaves this level by scene index.
		  if (Application.platform == RuntimePlatform.Android)
	   	{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
		
				Application.LoadLevel(2);
			}
		}

	}
		/// <summary>
		/// Follow-up to the stitch step, started from Update when the needle reaches the cut.
		/// </summary>
		IEnumerator postStitch()
		{
		// Waits 7.1 seconds before showing the needle again and raising the counter.
		yield return new WaitForSeconds(7.1f);
		GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
		GameObject.Find("stars").transform.position = GameObject.Find("injury").transform.position;
		GameObject.Find("stars").particleSystem.Play();
		stitchNeedle.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		stitchNeedle.GetComponent<tk2dSprite>().SetSprite(stitchNeedle.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("bare-tool_0002_Group-6"));
		// Returns the needle to toolbox slot tp4 with a bouncing ease.
		iTween.MoveTo(stitchNeedle,iTween.Hash("position",GameObject.Find("tp4").transform.position,"time",0.9f,"easeType",iTween.EaseType.easeOutElastic));
		st_ObjCount++;
		yield return new WaitForSeconds(1.1f);
		// isTaskPerforming stays true until the needle has settled, so the toolbox cannot be
		// toggled during the whole stitch sequence.
		stitchNeedle.renderer.sortingOrder = 8;
		isTaskPerforming=false;
		}
		/// <summary>
		/// Counts the nail at once, then hides it after 0.3 seconds and reopens the pick-up phase
		/// by clearing trayVisible and objPlaced.
		/// </summary>
		IEnumerator postTrayMove(GameObject obj)
		{
			tweezerObjDone++;
			GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
			GameObject.Find("stars").transform.position = obj.transform.position;
			GameObject.Find("stars").particleSystem.Play();
			yield return new WaitForSeconds(0.3f);
			obj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);
			trayVisible = false;
			objPlaced = false;
		}

		/// <summary>
		/// Follow-up to onXray: closes the X-ray picture and puts the X-ray tool back in its slot.
		/// </summary>
		IEnumerator postXray()
		{
			yield return new WaitForSeconds(1.5f);
			if(GameObject.Find("xraySound").GetComponent<AudioSource>().isPlaying)
			{
				GameObject.Find("xraySound").GetComponent<AudioSource>().Stop();
			}
			// Shrinks and turns the picture for half a second before it is hidden.
			iTween.ScaleTo(xrayAdjusted,iTween.Hash("x",0.25f,"y",0.25f,"time",0.5f,"easeType",iTween.EaseType.linear));
			iTween.RotateTo(xrayAdjusted,iTween.Hash("z",-90f,"speed",120f));
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("male").particleSystem.Play();
			xrayAdjusted.SetActive(false);
			// The restored sort order comes from Drag.z.
			xrayTool.renderer.sortingOrder = Drag.z;
			xrayTool.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
			iTween.MoveTo(xrayTool,iTween.Hash("position",GameObject.Find("tp1").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
			yield return new WaitForSeconds(0.5f);
			isTaskPerforming = false;
			// When the first set finished during the X-ray picture, hands over to
			// Drag.postFirstToolDone once the tool is back.
			if(istoolShift)
			{
				StartCoroutine(Drag.postFirstToolDone());
			}

		}
		/// <summary>
		/// Toggles the toolbox between open and closed and does nothing while a task is animating.
		/// </summary>
		IEnumerator ontoolBox()
		{
			if(!isTaskPerforming)
			{
				if(!firstToolsDone)
				{
					// Closed state: fans the first set's tools out to slots tp1 to tp4, each
					// starting 0.1 seconds after the last.
					if(!isToolDisplay && !displayDone)
					{
						isToolDisplay = true;
					
						iTween.MoveTo(GameObject.Find("xrayTb"),
	          	                  iTween.Hash("position",GameObject.Find("tp1").transform.position,"time",0.6f,"easeType",iTween.EaseType.easeOutElastic));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("sterlizerTb"),
			    			          iTween.Hash("position",GameObject.Find("tp2").transform.position,"time",0.7f,"easeType",iTween.EaseType.easeOutElastic));
				    	yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("twizerTb"),
					              iTween.Hash("position",GameObject.Find("tp3").transform.position,"time",0.8f,"easeType",iTween.EaseType.easeOutElastic));
						 yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("cottonBudTb"),
					              iTween.Hash("position",GameObject.Find("tp4").transform.position,"time",0.9f,"easeType",iTween.EaseType.easeOutElastic));

						// Colliders are enabled only after the slide-out ends, so a tool cannot be
						// grabbed mid-flight.
						yield return new WaitForSeconds(0.9f);
						displayDone = true;
						if(GameObject.Find("xray").GetComponent<Drag>() != null)
							GameObject.Find("xray").GetComponent<BoxCollider>().enabled = true;
						if(GameObject.Find("sterlizer").GetComponent<Drag>() != null)
							GameObject.Find("sterlizer").GetComponent<BoxCollider>().enabled = true;
						if(GameObject.Find("twizer").GetComponent<Drag>() != null)
							GameObject.Find("twizer").GetComponent<BoxCollider>().enabled = true;
						if(GameObject.Find("cottonBud").GetComponent<DragAlphaDECMultiHalf>() != null)
							GameObject.Find("cottonBud").GetComponent<BoxCollider>().enabled = true;
							
					}
					else if(isToolDisplay && displayDone)
					{

						// Open state: colliders are disabled first, then the tools slide back into
						// the toolbox; displayDone clears only after the 0.5 second move.
						if(GameObject.Find("xray").GetComponent<Drag>() != null)
							GameObject.Find("xray").GetComponent<BoxCollider>().enabled = false;
						if(GameObject.Find("sterlizer").GetComponent<Drag>() != null)
							GameObject.Find("sterlizer").GetComponent<BoxCollider>().enabled = false;
						if(GameObject.Find("twizer").GetComponent<Drag>() != null)
							GameObject.Find("twizer").GetComponent<BoxCollider>().enabled = false;
						if(GameObject.Find("cottonBud").GetComponent<DragAlphaDECMultiHalf>() != null)
							GameObject.Find("cottonBud").GetComponent<BoxCollider>().enabled = false;
						
						isToolDisplay = false;
						
						
						iTween.MoveTo(GameObject.Find("xrayTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("sterlizerTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("twizerTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("cottonBudTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						
						yield return new WaitForSeconds(0.5f);
						displayDone = false;
					}
				}
				else if(firstToolsDone)
				{

					// Second tool set, opened and closed in the same way with dry blood, pimple
					// pin, cotton and stitch tools.
					if(!isToolDisplay && !displayDone)
					{
						isToolDisplay = true;
					
						iTween.MoveTo(GameObject.Find("dryBloodTb"),
					              iTween.Hash("position",GameObject.Find("tp1").transform.position,"time",0.6f,"easeType",iTween.EaseType.easeOutElastic));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("pimplePinTb"),
					              iTween.Hash("position",GameObject.Find("tp2").transform.position,"time",0.7f,"easeType",iTween.EaseType.easeOutElastic));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("cottonTb"),
					              iTween.Hash("position",GameObject.Find("tp3").transform.position,"time",0.8f,"easeType",iTween.EaseType.easeOutElastic));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("stitchTb"),
					              iTween.Hash("position",GameObject.Find("tp4").transform.position,"time",0.9f,"easeType",iTween.EaseType.easeOutElastic));
						
						yield return new WaitForSeconds(0.9f);
						displayDone = true;
						if(GameObject.Find("stitch").GetComponent<Drag>() != null)
							GameObject.Find("stitch").GetComponent<BoxCollider>().enabled = true;
						if(GameObject.Find("dryblood").GetComponent<Drag>() != null)
							GameObject.Find("dryblood").GetComponent<BoxCollider>().enabled = true;
						if(GameObject.Find("pimplePin").GetComponent<Drag>() != null)
							GameObject.Find("pimplePin").GetComponent<BoxCollider>().enabled = true;
						if(GameObject.Find("cotton").GetComponent<DragAlphaDECMultiHalf>() != null)
							GameObject.Find("cotton").GetComponent<BoxCollider>().enabled = true;
					}
					else if(isToolDisplay && displayDone)
					{
						
						if(GameObject.Find("stitch").GetComponent<Drag>() != null)
							GameObject.Find("stitch").GetComponent<BoxCollider>().enabled = false;
						if(GameObject.Find("dryblood").GetComponent<Drag>() != null)
							GameObject.Find("dryblood").GetComponent<BoxCollider>().enabled = false;
						if(GameObject.Find("pimplePin").GetComponent<Drag>() != null)
							GameObject.Find("pimplePin").GetComponent<BoxCollider>().enabled = false;
						if(GameObject.Find("cotton").GetComponent<DragAlphaDECMultiHalf>() != null)
							GameObject.Find("cotton").GetComponent<BoxCollider>().enabled = false;
						
						isToolDisplay = false;
						
						
						iTween.MoveTo(GameObject.Find("dryBloodTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("pimplePinTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("cottonTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						yield return new WaitForSeconds(0.1f);
						iTween.MoveTo(GameObject.Find("stitchTb"),
					              iTween.Hash("position",GameObject.Find("toolBox").transform.position,"time",0.5f,"easeType",iTween.EaseType.linear));
						
						yield return new WaitForSeconds(0.5f);
						displayDone = false;
					}
				}
			}
		}

		/// <summary>
		/// Called once from Start, after the coroutines are started.
		/// </summary>
		void initializedObjects()
		{
			xrayAdjusted.SetActive(false);

			// Sort order 25 keeps these effect objects drawn above the sprites whose sort order is
			// set in this class, such as 18 for a held nail.
			GameObject.Find("male").renderer.sortingOrder = 25;
			GameObject.Find("st").renderer.sortingOrder = 25;
			GameObject.Find("st1").renderer.sortingOrder = 25;
			GameObject.Find("stars").renderer.sortingOrder = 25;
			GameObject.Find("bloodParticles").renderer.sortingOrder = 25;
			cut2.SetActive(false);

			if(GameObject.Find("xray").GetComponent<Drag>() != null)
				GameObject.Find("xray").GetComponent<BoxCollider>().enabled = false;
			if(GameObject.Find("sterlizer").GetComponent<Drag>() != null)
				GameObject.Find("sterlizer").GetComponent<BoxCollider>().enabled = false;
			if(GameObject.Find("twizer").GetComponent<Drag>() != null)
				GameObject.Find("twizer").GetComponent<BoxCollider>().enabled = false;
			if(GameObject.Find("cottonBud").GetComponent<DragAlphaDECMultiHalf>() != null)
				GameObject.Find("cottonBud").GetComponent<BoxCollider>().enabled = false;

			// Fills gemsArray from gem1 to gem4; Update indexes 0 to 3, so all four must exist.
			gemsArray = new ArrayList();
			for(int i = 0;i<4;i++)
			{

				GameObject tempGem = GameObject.Find("gem"+(i+1));
				Debug.Log(tempGem.transform.name);
				gemsArray.Add(tempGem);
			}

			tweezerObjects  = new ArrayList();

			
			// Loop runs i = 1 to 3, so nail1 is stored at index 0 and lines up with corners n1 and
			// n11.
			for(int i=1; i <4 ; i++)
			{
				GameObject tweezerObj; 
				 tweezerObj = GameObject.Find("nail"+i);
				Debug.Log(tweezerObj.transform.name);
				tweezerObjects.Add(tweezerObj);

			}
		}

		/// <summary>
		/// Plays effects at the given sprite and raises st_ObjCount; no method in this class calls
		/// it.
		/// </summary>
		void postDustRemover(tk2dSprite spr)
		{

			GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
			GameObject.Find("male").transform.position = spr.transform.position;
			GameObject.Find("male").particleSystem.Play();
			st_ObjCount++;
			// For the sprite named cut2, also sets the healer tag to "100".
			if(spr.transform.name == "cut2")
			{
				GameObject.Find("healer").tag = "100";
			}

		}
	/// <summary>
	/// Idle hint: every 5 seconds, while the toolbox is closed and not animating, it sparkles,
	/// rings and wobbles for one second.
	/// </summary>
	IEnumerator toolboxEffect()
	{
		yield return new WaitForSeconds(5);
		if(!isToolDisplay && !displayDone)
		{
			GameObject.Find("stars").transform.position = GameObject.Find("toolBox").transform.position;	
			GameObject.Find("stars").particleSystem.Play();
			GameObject.Find("bellSound").audio.Play();
			iTween.RotateTo(GameObject.Find("toolBox"),iTween.Hash("z",5,"speed",50f,"loopType",iTween.LoopType.loop));
			yield return new WaitForSeconds(1);
			// Stopping the looping rotate before the fast RotateTo returns the toolbox upright.
			iTween.Stop(GameObject.Find("toolBox"));
			iTween.RotateTo(GameObject.Find("toolBox"),iTween.Hash("z",0,"speed",12000f));
		}
		// Starts a fresh copy of itself when done, so one chain keeps running for as long as this
		// component runs coroutines.
		StartCoroutine(toolboxEffect());
	}

		/// <summary>
		/// Handles a tap on the enlarged X-ray picture: it removes the button and collider so the
		/// picture can only be tapped once.
		/// </summary>
		IEnumerator onXray()
		{
			Destroy(xrayAdjusted.GetComponent<tk2dButton>());
			Destroy(xrayAdjusted.GetComponent<BoxCollider>());
			yield return new WaitForSeconds(0.5f);
			GameObject.Find("Sparkles").GetComponent<AudioSource>().Play();
			GameObject.Find("stars").transform.position = xrayAdjusted.transform.position;	
			GameObject.Find("stars").particleSystem.Play();
			// Swaps in the sprite named "xray" and re-enables the first set's colliders before the
			// closing sequence.
			xrayAdjusted.GetComponent<tk2dSprite>().SetSprite(xrayAdjusted.GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("xray"));

			if(GameObject.Find("xray").GetComponent<Drag>() != null)
				GameObject.Find("xray").GetComponent<BoxCollider>().enabled = true;
			if(GameObject.Find("sterlizer").GetComponent<Drag>() != null)
				GameObject.Find("sterlizer").GetComponent<BoxCollider>().enabled = true;
			if(GameObject.Find("twizer").GetComponent<Drag>() != null)
				GameObject.Find("twizer").GetComponent<BoxCollider>().enabled = true;
			if(GameObject.Find("cottonBud").GetComponent<DragAlphaDECMultiHalf>() != null)
				GameObject.Find("cottonBud").GetComponent<BoxCollider>().enabled = true;
			StartCoroutine(postXray());
		}
		/// <summary>
		/// Slides DepthMask down for one second, then loads the level by index.
		/// </summary>
		IEnumerator onBandage()
		{
			iTween.MoveTo(GameObject.Find("DepthMask"),iTween.Hash("y",-4f,"time",1f,"easeType",iTween.EaseType.linear));
			yield return new WaitForSeconds(1);
			Application.LoadLevel(9);
		} 
}
