/*
 * Records tapped points in map coordinates. A left click maps the centered pointer from a 349 ×
 * 620 space onto sw × sh, subtracts the container y and appends the point to
 * InItRankButton.rankPing. A right click formats all stored points as {x,y}, pairs and clears the
 * list.
 */
using UnityEngine;

public class TestSetMapData : MonoBehaviour
{

		GameObject RankMapButton;
		Camera ca;
		// Use this for initialization
		void Start ()
		{
				RankMapButton = GameObject.Find ("RankMapButton");
				ca = GameObject.Find ("Camera").GetComponent<Camera>();
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetMouseButtonDown (0)) {

						string str = Input.mousePosition.x.ToString () + "," + (Input.mousePosition.y + RankMapButton.transform.localPosition.y);

////		按分辨率
						int ping = (int)((Input.mousePosition.x - Screen.width / 2) * (InItRankButton.sw / 349f));
		
						int ping2 = (int)((Input.mousePosition.y - Screen.height / 2) * (InItRankButton.sh / 620f) - RankMapButton.transform.localPosition.y);
						InItRankButton.rankPing.Add (new Vector2 (ping, ping2));
				}

				if (Input.GetMouseButtonDown (1)) {
						string str =string.Empty;
						for (int i = 0; i < InItRankButton.rankPing.Count; i++) {
								Vector2 vo=	InItRankButton.rankPing[i];
							str+="{"+vo.x+","+vo.y+"},";
						}

					InItRankButton.rankPing.Clear();
				}


		}
}
