/*
 * Computes world positions for a grid of stars and stores them row by row from the top left in
 * StarPosition. Repeated calls append to the list rather than replace it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridPositionGenerator {

	public class GridOneElementPosition {

		public GridOneElementPosition (float x , float y) {
			this.x = x;
			this.y = y;
		}
		public float x { get; private set;}
		public float y { get; private set;}
	}

	private List<GridOneElementPosition> _starposition;

	public GridPositionGenerator () {
		_starposition = new List<GridOneElementPosition>();
	}

	public List<GridOneElementPosition> StarPosition {
		get { return _starposition ; }
	}

	public void GenerateGridPosition(float marginpercent, Camera cam, int myrow, int mycol) {
		float mywidth = Screen.width - 2 * Screen.width * marginpercent;
		// Both cell sizes come from the width inside the margins, so cells are square only when
		// rows equal columns.
		float gridheight = mywidth / myrow ;
		float gridwidth = mywidth / mycol;
		float x = Screen.width * marginpercent + gridwidth /2 ;
		// Rows start 2.5 cell heights above the screen centre, which centres six rows: with an 800
		// px width, a 0.1 margin and 6 rows, cells are 640 / 6 ≈ 106.7 px.
		float y = Screen.height / 2f + 2.5f * gridheight;

		for(int r = 0; r < myrow; r++ ) {
			for(int c = 0; c < mycol; c ++) {
				Vector3 pos = cam.ScreenToWorldPoint(new Vector3( x + c * gridwidth , y - r * gridheight, 0) ) ;
				_starposition.Add(new GridOneElementPosition(pos.x, pos.y));
			}
		}
	}

}
