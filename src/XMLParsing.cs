/*
 * Builds the list of level definitions from an XML document named Game. A copy in persistent data
 * is used if one exists; otherwise the Resources asset is used. Each Levels/Level element becomes
 * an id, a row-by-column int grid and a tap count. The constructor sets the grid size before
 * loading and parsing, because getMatrix reads it.
 */
using System;
using System.IO;
using UnityEngine;
using System.Xml;
using System.Collections.Generic;
public class XMLParsing  {
	TextAsset textXml;
	XmlDocument xmlDoc;
	string fileName = "Game"; // XML File Name
	
	public List<Level> Levels;
	int _row = 6;
	int _col = 6;
	
	public struct Level {
		public int id;
		public int[,] matrix;
		public int tap;
	}
	
	public XMLParsing (int row, int col) {
		_row = row;
		_col = col;
		Levels = new List<Level>();
		loadXMLFromAsset ();
		readXML();
	}
	
	string getPath()
	{
		return Path.Combine(Application.persistentDataPath, fileName);
	}
	
	void loadXMLFromAsset() { // Load the XML Document from persistent data or from Resources
		xmlDoc = new XmlDocument();
		// A null resolver stops the document from fetching external entities or DTDs while
		// loading.
		xmlDoc.XmlResolver = null;
		if (File.Exists(getPath())) {
			xmlDoc.LoadXml(File.ReadAllText(getPath()));
		}
		else {
			textXml = (TextAsset)Resources.Load(fileName, typeof(TextAsset));
			xmlDoc.LoadXml(textXml.text);
		}	
	}
	
	void readXML() {
		
		foreach (XmlElement node in xmlDoc.SelectNodes("Levels/Level")) {
			Level l = new Level();
			l.id = int.Parse(node.GetAttribute("id"));
			l.matrix = getMatrix(node.SelectSingleNode("matrix").InnerText);
			l.tap = int.Parse(node.SelectSingleNode("tap").InnerText);
			Levels.Add(l);			
		}
		
	}
	
	int[,] getMatrix(string s)
	{
		// Values are read row by row: with 6 columns, entry 2*6+3 = 15 goes to [2,3]. Any values
		// beyond row*col are ignored.
		string[] values = s.Split(',');
		int[,] val = new int[_row,_col];
		for (int i = 0; i < _row; i++)
		{
			for (int j = 0; j < _col; j++)
			{
				val[i,j] = int.Parse(values[i*_col + j].Trim());
			}
		}

		return val;
		
	}
}
