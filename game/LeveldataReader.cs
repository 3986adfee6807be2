/*
 * Loads level layouts and step limits. GetObstacleData turns a level number into the resource path
 * XML/LevelData<n> and, for levels 1 to 80, runs a hand-written token parser over that text. It
 * then returns the shared _LevelObject list of ObjectData rows. GetMaxSteps returns a per-level
 * step count from a fixed table. The parser keeps its tag, attribute and value lists in fields,
 * which carry state from one token to the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// One parsed Row element: two grid indices, a name and a numeric object type, filled by position
/// in ParsingXML.
/// </summary>
public class ObjectData  
{
	public int indexX;
	public int indexY;
	public string ObjectName;
	public  int ObjectType;
	public ObjectData(int x, int y, string s,int obType)
	{
		indexX = x;
		indexY = y;
		ObjectName = s;
		ObjectType = obType;
	}
	public ObjectData()
	{
		
	}

}


public class LeveldataReader : MonoBehaviour 
{

	public TextAsset[] xmlDefinition;

	/// <summary>
	/// Every GetObstacleData call returns this same list instance. ParsingXML clears it first, so
	/// an earlier result held by a caller is refilled. A level outside 1 to 80 returns it
	/// unchanged.
	/// </summary>
	public List<ObjectData> _LevelObject = new List<ObjectData>();
	public int _iIndexX;
	int _iIndexY;
	string _sName;
	int _iType;

	/// <summary>
	/// Stack of open tag names, pushed on an opening tag and popped on a closing tag or at the end
	/// of a self-closing element.
	/// </summary>
	ArrayList tagList = new ArrayList();
	ArrayList attributesList = new ArrayList();
	ArrayList valueList = new ArrayList();

	string xmlLocation;

	string readText;

	void Start () {
				 
	}

	public List<ObjectData> GetObstacleData(int levelNO)
	{
		xmlLocation = "XML/LevelData";
		// Level 7 gives XML/LevelData7, a path resolved by Resources.Load.
		xmlLocation += string.Empty + levelNO;
		if(levelNO>0 && levelNO<81)
		{
			ParsingXML(levelNO);
		}
		return _LevelObject;
	}

	private void ParsingXML (int iLevel) 
	{
		_LevelObject.Clear();
		readText = ((TextAsset)Resources.Load(xmlLocation)).text;

		string newToken = null;
		string attribute = null;
		string value = null;

		//THE INPUT TEXT MUST NOT CONTAIN ANY BLANK SPACES BEFORE OR AFTER THE TAGS, NEW LINES
		readText.Trim();
		// Collapses runs of spaces so that attribute tokens are separated by a single space.
		while (readText.Contains("  ")) 
		{
			readText = readText.Replace("  ", " ");
		}
		readText = readText.Replace ("< ", "<");
		// Turns an ending such as "3"/> into "3" />, so the split yields the quoted value and a
		// lone slash as separate tokens.
		readText = readText.Replace("\"/", "\" /");
		readText = readText.Replace(" = ","=");
		readText = readText.Replace("= ","=");
		readText = readText.Replace(" =", "=");
		readText = readText.Replace("\t",string.Empty);
		// Splitting on '=' separates attribute names from quoted values. Dropping '>' leaves tags
		// as tokens like <Row or </Level.
		string[] newText = readText.Split(new char[] {' ', '=', '>', '\n'});
		//THE INPUT TEXT MUST NOT CONTAIN ANY BLANK SPACES BEFORE OR AFTER THE TAGS, NEW LINES


		foreach(string a in newText) 
		{
			if (a != string.Empty && a != null) 			
			{
				// Opening tag: push its name and start fresh attribute and value lists.
				if (a.IndexOf("<") != -1 && a.IndexOf("/") == -1) 			
				{
					newToken = a.Replace("<",string.Empty);
					tagList.Add(newToken);
					valueList.Clear();
					attributesList.Clear();
				}
				// A token with both < and / is a closing tag and pops the stack.
				if (a.IndexOf("<") != -1 && a.IndexOf("/") != -1) 			
				{
					newToken = a.Replace("</",string.Empty);
					tagList.RemoveAt(tagList.Count - 1);
				}
				else if (a.IndexOf("<") == -1 && a.IndexOf("\"") == -1 && a.IndexOf("/") == -1) 			
				{
					//Wenn attribute
					attribute = a;
					attributesList.Add(attribute);
				}
				else if (a.IndexOf("/") !=-1) {
					//if contains "/"
					value = a.Replace("/",string.Empty);
					value = value.Replace("\"",string.Empty);
					valueList.Add(value); // Store in ArrayList to use with corresponding tags
					// Values are read by position, not by attribute name, so a Row's first four
					// attributes must be x index, y index, name and type, in that order.
					// int.TryParse leaves 0 when a value is not a number.
					if (newToken == "Row" ) 
					{
						_sName = valueList[2].ToString();
						int.TryParse(valueList[0].ToString(),out _iIndexX);
						int.TryParse(valueList[1].ToString(),out _iIndexY);
						int.TryParse(valueList[3].ToString(),out _iType);
						_LevelObject.Add(new ObjectData(_iIndexX,_iIndexY,_sName,_iType));
						

					}
					// Reset for the next element and pop the tag pushed by this element's opening
					// token.
					valueList.Clear();
					attributesList.Clear();
					tagList.RemoveAt(tagList.Count - 1);
					
				}
				else if (a.IndexOf("\"") != -1) 
				{
					//Wenn Wert
					value = a.Replace("\"",string.Empty);
					valueList.Add(value);
				}
			}
		}
	}

	public int GetMaxSteps(int i)
	{

		int perfect =0;
		
		// perfect is 6 when i%20 falls in 1..10 and 12 otherwise. Level 12: 12%20 = 12, so the
		// result is 24+12 = 36. Level 20: 20%20 = 0, so 29+12 = 41.
		if(0< i%20 && i%20<=10)
		{
			perfect=6;	
		}
		else
		{
			perfect=12;
		}

		if(i==1)
		{
			return 6+perfect;
		}
		else if(i==2||i==4||i==10)
		{
			return 10+perfect;
		}
		else if(i==3||i==9)
		{
			return 9+perfect;
		}
		else if(i==5)
		{
			return 5+perfect;
		}
		else if(i==6)
		{
			return 8+perfect;
		}
		else if(i==7)
		{
			return 12+perfect;
		}
		else if(i==8)
		{
			return 11+perfect;
		}
		else if(i==11)
		{
			return 17+perfect;
		}
		else if(i==12)
		{
			return 24+perfect;
		}
		else if(i==13||i==18)
		{
			return 25+perfect;
		}
		else if(i==14||i==16)
		{
			return 26+perfect;
		}
		else if(i==15)
		{
			return 11+perfect;
		}
		else if(i==17)
		{
			return 37+perfect;
		}
		else if(i==19||i==20)
		{
			return 29+perfect;
		}
		else if(i==21||i==26)
		{
			return 10+perfect;
		}
		else if(i==22)
		{
			return 9+perfect;
		}
		else if(i==23)
		{
			return 8+perfect;
		}
		else if(i==24||i==27||i==29)
		{
			return 11+perfect;
		}
		else if(i==25)
		{
			return 15+perfect;
		}
		else if(i==28)
		{
			return 12+perfect;
		}
		else if(i==30)
		{
			return 23+perfect;
		}
		else if(i==31)
		{
			return 26+perfect;
		}
		else if(i==32)
		{
			return 38+perfect;
		}
		else if(i==33)
		{
			return 37+perfect;
		}
		else if(i==34)
		{
			return 35+perfect;
		}
		else if(i==35)
		{
			return 38+perfect;
		}
		else if(i==36)
		{
			return 39+perfect;
		}
		else if(i==37)
		{
			return 34+perfect;
		}
		else if(i==38)
		{
			return 28+perfect;
		}
		else if(i==39)
		{
			return 35+perfect;
		}
		else if(i==40)
		{
			return 30+perfect;
		}
		else if(i==41)
		{
			return 8+perfect;
		}
		else if(i==42||i==44)
		{
			return 11+perfect;
		}
		else if(i==43)
		{
			return 12+perfect;
		}
		else if(i==45)
		{
			return 17+perfect;
		}
		else if(i==46)
		{
			return 18+perfect;
		}
		else if(i==47)
		{
			return 13+perfect;
		}
		else if(i==48||i==49)
		{
			return 10+perfect;
		}
		else if(i==50)
		{
			return 18+perfect;
		}
		else if(i==51)
		{
			return 25+perfect;
		}
		else if(i==52)
		{
			return 27+perfect;
		}
		else if(i==53)
		{
			return 28+perfect;
		}
		else if(i==54)
		{
			return 39+perfect;
		}
		else if(i==55)
		{
			return 25+perfect;
		}
		else if(i==56)
		{
			return 31+perfect;
		}
		else if(i==57)
		{
			return 29+perfect;
		}
		else if(i==58)
		{
			return 45+perfect;
		}
		else if(i==59)
		{
			return 50+perfect;
		}
		else if(i==60)
		{
			return 38+perfect;
		}
		else if(i==61)
		{
			return 12+perfect;
		}
		else if(i==62)
		{
			return 10+perfect;
		}
		else if(i==63)
		{
			return 16+perfect;
		}
		else if(i==64)
		{
			return 11+perfect;
		}
		else if(i==65)
		{
			return 9+perfect;
		}
		else if(i==66)
		{
			return 15+perfect;
		}
		else if(i==67)
		{
			return 18+perfect;
		}
		else if(i==68)
		{
			return 11+perfect;
		}
		else if(i==69)
		{
			return 12+perfect;
		}
		else if(i==70)
		{
			return 9+perfect;
		}
		else if(i==71||i==72||i==76)
		{
			return 30+perfect;
		}
		else if(i==73)
		{
			return 26+perfect;
		}
		else if(i==74)
		{
			return 28+perfect;
		}
		else if(i==75)
		{
			return 31+perfect;
		}
		else if(i==77)
		{
			return 38+perfect;
		}
		else if(i==78||i==79)
		{
			return 41+perfect;
		}
		else if(i==80)
		{
			return 42+perfect;
		}
		else{
			
			// Any level outside 1 to 80 gets 0.
			return 0;	
		}
	}
}
