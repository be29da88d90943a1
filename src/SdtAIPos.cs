/*
 * Defines a four-number serializable value type and attaches to it a set of public static lookup
 * tables, each built once from literal constructor calls. Nine tables hold 47 rows labelled 1 to
 * 47. One table of rows carrying eAILevel arrays holds 91 rows labelled 1 to 91, and three
 * SdtAITypeColor tables hold 91 rows labelled 0 to 90; sBalanceParts holds 15 ints. No method here
 * reads the tables, and nothing links them except matching lengths and row labels. All the arrays
 * are shared, writable static state: they are filled once when the type is first used, and after
 * that any change is seen by every reader.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System;



/// <summary>
/// Lets serializers, Unity's among them, store the four public instance fields of a value. The
/// static tables below belong to the type and not to any value, so they are never written out with
/// one.
/// </summary>
[System.Serializable]
public struct SdtAIPos
{
	/// <summary>
	/// Table values run from 0 (row 45) to 1300 (row 35). Because the field is a float,
	/// whole-number literals in the rows convert to it implicitly.
	/// </summary>
	public float	m_distance;		//敌人距离	
	/// <summary>
	/// Table values run from 4 to 500, and the rows do not keep this below m_distance. Row 22 pairs
	/// a distance of 250 with 500 here, and row 45 pairs 0 with 80.
	/// </summary>
	public float	m_range;		//敌人距离停止距离范围
	/// <summary>
	/// This is the only int field, and it is filled from the constructor's last argument, not its
	/// third. Table values run from 1 (rows 41 and 42) to 15 (row 2).
	/// </summary>
	public int		m_distance_range;//移动范围
	/// <summary>
	/// Filled from the third constructor argument. Table values run from 2 to 20, and row 30's 2.5
	/// is the only fraction.
	/// </summary>
	public float	m_time;			//考虑下次行动时间
 
	/// <summary>
	/// Parameters come in the order distance, range, time, dist_range, which differs from the field
	/// order above. Row 1, (170,8,20,10), gives m_distance 170, m_range 8, m_time 20 and
	/// m_distance_range 10. If the last two arguments are swapped in a new row, two whole numbers
	/// still compile and land in the wrong fields. A fractional fourth argument fails to compile,
	/// because a float does not convert implicitly to int.
	/// </summary>
	public SdtAIPos ( float dist, float range, float time, int dist_range )
	{
		m_distance = dist;
		m_range = range;
		// Takes the fourth argument. For row 2, (150,6,12,15), this field gets 15 and m_time on
		// the next line gets 12.
		m_distance_range = dist_range;
		// A float, so a fractional time must be written with the f suffix, as row 30's 2.5f is. A
		// bare 2.5 is a double literal and does not convert implicitly to float.
		m_time = time;
	 
	}
	
	
	/// <summary>
	/// 47 rows whose trailing labels count from 1, so the row labelled N sits at index N-1 and
	/// valid indexes are 0 to 46. Any other index throws IndexOutOfRangeException. The field is
	/// public and not readonly, so assigning a new array replaces the table for every reader.
	/// Because the elements are structs, sAIpos[i].m_time = x edits the shared row in place, while
	/// copying a row into a local variable and editing the local leaves the table unchanged.
	/// </summary>
	public static SdtAIPos[] sAIpos = new SdtAIPos [] 
	{	
	new SdtAIPos(170,8,20,10)	, //1
	new SdtAIPos(150,6,12,15)	, //2
	new SdtAIPos(140,50,10,3)	, //3
	new SdtAIPos(180,10,5,7)	, //4
	new SdtAIPos(100,50,3,3)	, //5
	new SdtAIPos(200,100,10,5)	, //6
	new SdtAIPos(370,8,20,4)	, //7
	new SdtAIPos(250,8,20,4)	, //8
	new SdtAIPos(250,6,20,4)	, //9
	new SdtAIPos(250,6,12,4)	, //10
	new SdtAIPos(250,6,12,4)	, //11
	new SdtAIPos(300,6,8,3)	, //12
	new SdtAIPos(250,6,12,4)	, //13
	new SdtAIPos(250,6,12,4)	, //14
	new SdtAIPos(200,6,12,4)	, //15
	new SdtAIPos(300,6,12,4)	, //16
	new SdtAIPos(140,4,4,4)	, //17
	new SdtAIPos(400,4,4,4)	, //18
	new SdtAIPos(650,300,3,4)	, //19
	new SdtAIPos(250,30,3,4)	, //20
	new SdtAIPos(200,100,3,6)	, //21
	new SdtAIPos(250,500,2,6)	, //22
	new SdtAIPos(170,10,6,6)	, //23	
	new SdtAIPos(160,6,3,6)	, //24
	new SdtAIPos(60,30,6,4)	, //25
	new SdtAIPos(200,100,8,4)	, //26
	new SdtAIPos(140,4,4,4)	, //27
	new SdtAIPos(200,6,12,4)	, //28
	new SdtAIPos(560,400,4,4)	, //29
	new SdtAIPos(140,100,2.5f,4)	, //30
	new SdtAIPos(360,400,4,4)	, //31
	new SdtAIPos(160,400,4,3)	, //32
	new SdtAIPos(35,4,4,4)	, //33
	new SdtAIPos(550,200,4,4)	, //34
	new SdtAIPos(1300,400,8,3)	,//35
	new SdtAIPos(1200,400,3,3)	,//36
	new SdtAIPos(300,40,3,3)	,//37
	new SdtAIPos(120,40,3,3)	,//38
	new SdtAIPos(140,40,3,3)	,//39
	new SdtAIPos(550,40,3,3)	,//40
	new SdtAIPos(230,185,2,1)	,//41
	new SdtAIPos(1250,40,3,1)	,//42
	new SdtAIPos(160,40,3,3)	,//43
	new SdtAIPos(1150,40,3,3)	,//44
	new SdtAIPos(0,80,3,3)		,//45
	new SdtAIPos(550,200,3,3)	,//46
	new SdtAIPos(120,30,3,4)	//47
 };

	/// <summary>
	/// 47 two-argument rows, labelled 1 to 47 like sAIpos, so the row labelled N is again at index
	/// N-1. The first argument ranges from 25 (row 41) to 100, and the second from 1 (row 41) to
	/// 100. Many rows repeat (50,10) or (100,100), so editing one of them changes only that index,
	/// not the others that share its values.
	/// </summary>
	public static SdtAIAvoid[] sAIavoid = new SdtAIAvoid[] 
	{	
	new SdtAIAvoid(50,5)	, //1
	new SdtAIAvoid(50,10)	, //2
	new SdtAIAvoid(60,40)	, //3
	new SdtAIAvoid(75,70)	, //4
	new SdtAIAvoid(100,100)	, //5
	new SdtAIAvoid(50,100)	, //6
	new SdtAIAvoid(50,5)	, //7
	new SdtAIAvoid(50,10)	, //8
	new SdtAIAvoid(50,10)	, //9
	new SdtAIAvoid(50,10)	, //10
	new SdtAIAvoid(50,10)	, //11
	new SdtAIAvoid(50,10)	, //12
	new SdtAIAvoid(50,10)	, //13
	new SdtAIAvoid(50,10)	, //14
	new SdtAIAvoid(50,10)	, //15
	new SdtAIAvoid(50,80)	, //16
	new SdtAIAvoid(50,80)	, //17
	new SdtAIAvoid(50,90)	, //18
	new SdtAIAvoid(100,100)	, //19
	new SdtAIAvoid(100,100)	, //20
	new SdtAIAvoid(100,100)	, //21
	new SdtAIAvoid(100,100)	, //22
	new SdtAIAvoid(50,75)	, //23	
	new SdtAIAvoid(50,70)	, //24
	new SdtAIAvoid(100,100)	, //25
	new SdtAIAvoid(100,70)	, //26
	new SdtAIAvoid(80,80)	, //27
	new SdtAIAvoid(50,10)	, //28
	new SdtAIAvoid(50,100)	, //29
	new SdtAIAvoid(80,100)	, //30
	new SdtAIAvoid(50,100)	, //31
	new SdtAIAvoid(30,100)	, //32
	new SdtAIAvoid(50,100)	, //33
	new SdtAIAvoid(50,100)	, //34
	new SdtAIAvoid(50,100)	, //35
	new SdtAIAvoid(100,100)	,//36
	new SdtAIAvoid(100,100)	,//37
	new SdtAIAvoid(100,100)	,//38
	new SdtAIAvoid(100,100)	,//39
	new SdtAIAvoid(100,100)	,//40
	new SdtAIAvoid(25,1)	,//41
	new SdtAIAvoid(100,100)	,//42
	new SdtAIAvoid(50,100)	,//43
	new SdtAIAvoid(50,100)	,//44
	new SdtAIAvoid(100,15)	,//45
	new SdtAIAvoid(100,80)	,//46
	new SdtAIAvoid(100,100)	//47
	};

	/// <summary>
	/// 47 rows of SdtAIAttack, each taking four numbers and a bool. The fourth number is 1 in rows
	/// 1 to 35 and 45 to 47 and 3 in rows 36 to 44. The bool is true in a scattered set of rows,
	/// from 1 to 3 up to 35, and false in every row from 36 on. The first number spans 0 (rows 41
	/// and 42) to 300 (row 4). Fractional values are written as float literals such as 2.5f.
	/// </summary>
	public static SdtAIAttack[] sAIattack = new SdtAIAttack[] 
	{	
	new SdtAIAttack(5,3,1,1,true)	, //1
	new SdtAIAttack(8,3,2.5f,1,true)	, //2
	new SdtAIAttack(5,3,3.5f,1,true)	, //3
	new SdtAIAttack(300,2,5,1,false)	, //4
	new SdtAIAttack(1,1,6.5f,1,false)	, //5
	new SdtAIAttack(5,5,3,1,false)	, //6
	new SdtAIAttack(5,3,1,1,true)	, //7
	new SdtAIAttack(12,3,1,1,true)	, //8
	new SdtAIAttack(10,3,1,1,true)	, //9
	new SdtAIAttack(10,3,2.5f,1,false)	, //10
	new SdtAIAttack(8,3,1,1,true)	, //11
	new SdtAIAttack(8,3,2.5f,1,false)	, //12
	new SdtAIAttack(10,3,2.5f,1,true)	, //13
	new SdtAIAttack(4,3,3.5f,1,true)	, //14
	new SdtAIAttack(4,2,2.5f,1,false)	, //15
	new SdtAIAttack(4,3,2.5f,1,false)	, //16
	new SdtAIAttack(4,3,3.5f,1,true)	, //17
	new SdtAIAttack(3,3,2.5f,1,true)	, //18
	new SdtAIAttack(1,5,6.5f,1,false)	, //19
	new SdtAIAttack(6.5f,1,3,1,false)	, //20
	new SdtAIAttack(1,1,6.5f,1,false)	, //21
	new SdtAIAttack(1,1,7,1,false)	, //22
	new SdtAIAttack(7,5,3.5f,1,true)	, //23
	new SdtAIAttack(7,1,6.5f,1,false)	, //24
	new SdtAIAttack(1,5,2.5f,1,false)	, //25
	new SdtAIAttack(7,7,2.5f,1,true)	, //26
	new SdtAIAttack(4,3,3.5f,1,false)	, //27
	new SdtAIAttack(4,3,2.5f,1,false)	, //28
	new SdtAIAttack(3,3,2.5f,1,true)	, //29
	new SdtAIAttack(3,2,3.5f,1,false)	, //30
	new SdtAIAttack(3,3,2.5f,1,true)	, //31
	new SdtAIAttack(1,3,2.5f,1,true)	, //32
	new SdtAIAttack(5,3,2.5f,1,true)	, //33
	new SdtAIAttack(3,3,2.5f,1,true)	, //34
	new SdtAIAttack(3,3,2.5f,1,true)	, //35
	new SdtAIAttack(1,1,7.5f,3,false)	,//36
	new SdtAIAttack(1,3,7.5f,3,false)	,//37
	new SdtAIAttack(0.5f,3,3.5f,3,false)	,//38
	new SdtAIAttack(0.5f,3,3.5f,3,false)	,//39
	new SdtAIAttack(1,3,7.5f,3,false)	,//40
	new SdtAIAttack(0,3,7.5f,3,false)	,//41
	new SdtAIAttack(0,3,7.5f,3,false)	,//42
	new SdtAIAttack(3,3,2.5f,3,false)	,//43
	new SdtAIAttack(3,3,2.5f,3,false)	,//44
	new SdtAIAttack(5,3,0.1f,1,false)	,//45
	new SdtAIAttack(5,2,5.5f,1,false)	,//46
	new SdtAIAttack(1,1,5.5f,1,false)	//47
	};
	/// <summary>
	/// A second 47-row SdtAIAttack table with the same row labels as sAIattack. Here the bool is
	/// false in every row. The first number spans 0 (rows 41, 42 and 45) to 350 (row 9), and the
	/// fourth is 1 except for 5 in row 14 and 3 in rows 36 to 45. Sharing a type with sAIattack and
	/// sAIattackD means one row index reads a matching row from each, but only if all three keep 47
	/// rows in the same order.
	/// </summary>
	public static SdtAIAttack[] sAIattackA = new SdtAIAttack[] 
	{	
		new SdtAIAttack(180,5,3,1,false)	, //1
		new SdtAIAttack(20,5,3,1,false)	, //2
		new SdtAIAttack(15,5,3,1,false)	, //3
		new SdtAIAttack(1,5,3,1,false)	, //4
		new SdtAIAttack(5,5,3,1,false)	, //5
		new SdtAIAttack(5,5,4,1,false)	, //6
		new SdtAIAttack(180,5,3,1,false)	, //7
		new SdtAIAttack(100,5,3,1,false)	, //8
		new SdtAIAttack(350,5,3,1,false)	, //9
		new SdtAIAttack(7,2,7,1,false)	, //10
		new SdtAIAttack(11,5,5,1,false)	, //11
		new SdtAIAttack(20,5,3,1,false)	, //12
		new SdtAIAttack(10,5,3,1,false)	, //13
		new SdtAIAttack(25,1,8,5,false)	, //14
		new SdtAIAttack(3,1,8,1,false)	, //15
		new SdtAIAttack(5,2,7,1,false)	, //16
		new SdtAIAttack(3,1,8,1,false)	, //17
		new SdtAIAttack(4,1,3,1,false)	, //18
		new SdtAIAttack(5,5,3,1,false)	, //19
		new SdtAIAttack(15,2,7,1,false)	, //20
		new SdtAIAttack(5,5,3,1,false)	, //21
		new SdtAIAttack(1,1,7,1,false)	, //22
		new SdtAIAttack(10,5,7,1,false)	, //23
		new SdtAIAttack(5,5,8,1,false)	, //24
		new SdtAIAttack(1,5,7,1,false)	, //25
		new SdtAIAttack(12,5,7,1,false)	, //26
		new SdtAIAttack(3,1,7,1,false)	, //27
		new SdtAIAttack(15,2,7,1,false)	, //28
		new SdtAIAttack(4,1,7,1,false)	, //29
		new SdtAIAttack(10,1,3,1,false)	, //30
		new SdtAIAttack(10,30,7,1,false)	, //31
		new SdtAIAttack(10,1,7,1,false)	, //32
		new SdtAIAttack(5,1,7,1,false)	, //33
		new SdtAIAttack(20,20,3,1,false)	, //34
		new SdtAIAttack(4,1,7,1,false)	, //35
		new SdtAIAttack(1,1,7,3,false)	,//36
		new SdtAIAttack(1,1,7,3,false)	,//37
		new SdtAIAttack(0.5f,1,7,3,false)	,//38
		new SdtAIAttack(0.5f,1,7,3,false)	,//39
		new SdtAIAttack(1,1,7,3,false)	,//40
		new SdtAIAttack(0,1,7,3,false)	,//41
		new SdtAIAttack(0,1,7,3,false)	,//42
		new SdtAIAttack(5,1,7,3,false)	,//43
		new SdtAIAttack(5,1,7,3,false)	,//44
		new SdtAIAttack(0,1,7,3,false)	,//45
		new SdtAIAttack(5,5,3,1,false)	,//46
		new SdtAIAttack(15,2,7,1,false)	//47
	};
	/// <summary>
	/// The third 47-row SdtAIAttack table. Its fourth number is mostly 2, with 3 in row 4 and in
	/// rows 36 to 45, and 1 in rows 6 and 11. The bool is true in a scattered set of rows,
	/// including the last one. Inserting or removing a row here without doing the same in the other
	/// two attack tables shifts every later row out of line with them.
	/// </summary>
	public static SdtAIAttack[] sAIattackD = new SdtAIAttack[] 
	{	
		new SdtAIAttack(15,4,1.5f,2,false)	, //1
		new SdtAIAttack(8,1,3.5f,2,false)	, //2
		new SdtAIAttack(5,1,4,2,false)	, //3
		new SdtAIAttack(2,1,6,3,false)	, //4
		new SdtAIAttack(1,1,8.5f,2,false)	, //5
		new SdtAIAttack(5,5,3,1,false)	, //6
		new SdtAIAttack(15,4,1.5f,2,true)	, //7
		new SdtAIAttack(10,1,1,2,false)	, //8
		new SdtAIAttack(1,1,1,2,false)	, //9
		new SdtAIAttack(1,1,5.5f,2,false)	, //10
		new SdtAIAttack(2,1,1,1,true)	, //11
		new SdtAIAttack(2,1,3.5f,2,false)	, //12
		new SdtAIAttack(2.5f,1,3.5f,2,true)	, //13
		new SdtAIAttack(4,1,3.5f,2,false)	, //14
		new SdtAIAttack(3,1,3.4f,2,true)	, //15
		new SdtAIAttack(4,1,3.5f,2,true)	, //16
		new SdtAIAttack(2,1,3.5f,2,true)	, //17
		new SdtAIAttack(4,1,3.5f,2,false)	, //18
		new SdtAIAttack(2,1,6.5f,2,false)	, //19
		new SdtAIAttack(2.5f,1,2,2,true)	, //20
		new SdtAIAttack(1,1,8.5f,2,false)	, //21
		new SdtAIAttack(1,1,8.5f,2,false)	, //22
		new SdtAIAttack(1,3,1.5f,2,false)	, //23
		new SdtAIAttack(1,1,8.5f,2,false)	, //24
		new SdtAIAttack(1,3,1.5f,2,false)	, //25
		new SdtAIAttack(9,5,1.5f,2,true)	, //26
		new SdtAIAttack(1,1,2,2,true)	, //27
		new SdtAIAttack(4,1,5.5f,2,false)	, //28
		new SdtAIAttack(3,1,3.5f,2,false)	, //29
		new SdtAIAttack(2,1,2,2,true)	, //30
		new SdtAIAttack(3,1,3.5f,2,true)	, //31
		new SdtAIAttack(2.5f,1,3.5f,2,true)	, //32
		new SdtAIAttack(10.5f,1,3.5f,2,true)	, //33
		new SdtAIAttack(3,1,3.5f,2,true)	, //34
		new SdtAIAttack(2,1,3.5f,2,false)	, //35
		new SdtAIAttack(1,1,7.5f,3,false)	,//36
		new SdtAIAttack(0.5f,1,8.5f,3,false)	,//37
		new SdtAIAttack(0.5f,1,8.5f,3,false)	,//38
		new SdtAIAttack(0.5f,1,8.5f,3,false)	,//39
		new SdtAIAttack(0.5f,1,8.5f,3,false)	,//40
		new SdtAIAttack(0,1,8.5f,3,false)	,//41
		new SdtAIAttack(0,1,8.5f,3,false)	,//42
		new SdtAIAttack(4,1,4.5f,3,false)	,//43
		new SdtAIAttack(4,1,4.5f,3,false)	,//44
		new SdtAIAttack(0,1,8.5f,3,false)	,//45
		new SdtAIAttack(3,1,5.5f,2,false)	,//46
		new SdtAIAttack(0.5f,1,6.5f,2,true)	//47
	};

	/// <summary>
	/// 47 four-argument rows. The first argument spans 0 to 350. The second is between 1 and 4. The
	/// third is 2 except for 10 in row 6 and 4 in row 17. The last spans 0 (row 41) to 100, and
	/// many rows from 19 on hold exactly 100 there.
	/// </summary>
	public static SdtAIError[] sAIerror = new SdtAIError[] 
	{	
	new SdtAIError(25,4,2,5)	, //1
	new SdtAIError(21,4,2,45)	, //2
	new SdtAIError(15,3,2,65)	, //3
	new SdtAIError(10,2,2,80)	, //4
	new SdtAIError(1,1,2,90)	, //5
	new SdtAIError(0,2,10,100)	, //6
	new SdtAIError(350,4,2,5)	, //7
	new SdtAIError(350,4,2,10)	, //8
	new SdtAIError(150,4,2,40)	, //9
	new SdtAIError(155,4,2,40)	, //10
	new SdtAIError(80,2,2,60)	, //11
	new SdtAIError(50,4,2,70)	, //12
	new SdtAIError(100,4,2,45)	, //13
	new SdtAIError(80,2,2,50)	, //14
	new SdtAIError(50,4,2,80)	, //15
	new SdtAIError(50,4,2,80)	, //16
	new SdtAIError(80,2,4,75)	, //17
	new SdtAIError(50,4,2,80)	, //18
	new SdtAIError(0,1,2,100)	, //19
	new SdtAIError(0,1,2,100)	, //20
	new SdtAIError(0,1,2,100)	, //21
	new SdtAIError(0,1,2,100)	, //22
	new SdtAIError(0,1,2,100)	, //23	
	new SdtAIError(0,1,2,60)	, //24
	new SdtAIError(50,1,2,100)	, //25
	new SdtAIError(50,1,2,70)	, //26
	new SdtAIError(50,4,2,90)	, //27
	new SdtAIError(155,4,2,40)	, //28
	new SdtAIError(50,4,2,100)	, //29
	new SdtAIError(80,4,2,70)	, //30
	new SdtAIError(50,4,2,100)	, //31
	new SdtAIError(50,4,2,100)	, //32
	new SdtAIError(50,4,2,100)	, //33
	new SdtAIError(50,4,2,100)	, //34
	new SdtAIError(50,2,2,100)	, //35
	new SdtAIError(10,2,2,100)	,//36
	new SdtAIError(10,2,2,100)	,//37
	new SdtAIError(10,2,2,100)	,//38
	new SdtAIError(10,2,2,100)	,//39
	new SdtAIError(10,2,2,100)	,//40
	new SdtAIError(300,2,2,0)	,//41
	new SdtAIError(10,2,2,100)	,//42
	new SdtAIError(10,2,2,100)	,//43
	new SdtAIError(10,2,2,100)	,//44
	new SdtAIError(350,2,2,5)	,//45
	new SdtAIError(0,1,2,70)	,//46
	new SdtAIError(0,1,2,100)	//47
	};

	/// <summary>
	/// 47 seven-argument rows. The third and fourth arguments always come as one of two pairs,
	/// (0.6f, 0.7f) or (0.1f, 0); rows 1 to 14 all use the first pair, and rows 29 to 47 all use
	/// the second. The first argument is 8 to 15 in every row except row 22, which has 500. The
	/// fifth spans 0 to 100, the sixth 0 to 7.5, and the last is 1, 2, 3 or 6.
	/// </summary>
	public static SdtAIRecover[] sAIrecover = new SdtAIRecover[] 
	{	
	new SdtAIRecover(15,3,0.6f,0.7f,100,4,1)	, //1
	new SdtAIRecover(15,3,0.6f,0.7f,60,3,1)	, //2
	new SdtAIRecover(13,2,0.6f,0.7f,50,2,2)	, //3
	new SdtAIRecover(12,2,0.6f,0.7f,100,1,1)	, //4
	new SdtAIRecover(10,3,0.6f,0.7f,0,0.1f,1)	, //5
	new SdtAIRecover(10,3,0.6f,0.7f,0,3,3)	, //6
	new SdtAIRecover(15,1,0.6f,0.7f,100,6,1)	, //7
	new SdtAIRecover(10,3,0.6f,0.7f,80,4.5f,3)	, //8
	new SdtAIRecover(8,3,0.6f,0.7f,70,7.5f,1)	, //9
	new SdtAIRecover(10,3,0.6f,0.7f,40,4.5f,6)	, //10
	new SdtAIRecover(10,3,0.6f,0.7f,55,3,3)	, //11
	new SdtAIRecover(10,3,0.6f,0.7f,20,3,3)	, //12
	new SdtAIRecover(15,3,0.6f,0.7f,60,4,3)	, //13
	new SdtAIRecover(10,3,0.6f,0.7f,35,3,3)	, //14
	new SdtAIRecover(10,3,0.1f,0,35,3,3)	, //15
	new SdtAIRecover(10,3,0.1f,0,5,3,3)	, //16
	new SdtAIRecover(15,3,0.1f,0,30,3,3)	, //17
	new SdtAIRecover(15,3,0.1f,0,30,3,3)	, //18
	new SdtAIRecover(10,3,0.1f,0,0,0.1f,1)	, //19
	new SdtAIRecover(10,3,0.1f,0,0,0.1f,1)	, //20
	new SdtAIRecover(10,3,0.6f,0.7f,0,0.1f,1)	, //21
	new SdtAIRecover(500,3,0.1f,0,0,0.1f,1)	, //22
	new SdtAIRecover(10,3,0.6f,0.7f,15,3,3)	, //23	
	new SdtAIRecover(10,3,0.6f,0.7f,0,0.1f,1)	, //24
	new SdtAIRecover(10,3,0.6f,0.7f,15,3,3)	, //25
	new SdtAIRecover(10,3,0.6f,0.7f,10,3,3)	, //26
	new SdtAIRecover(15,3,0.1f,0,10,3,3)	, //27
	new SdtAIRecover(10,3,0.6f,0.7f,40,4.5f,6)	, //28
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //29
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //30
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //31
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //32
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //33
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //34
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	, //35
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	,//36
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	,//37
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	,//38
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	,//39
	new SdtAIRecover(15,3,0.1f,0,0,3,3)	,//40
	new SdtAIRecover(15,3,0.1f,0,0,0,1)	,//41
	new SdtAIRecover(15,3,0.1f,0,0,0,1)	,//42
	new SdtAIRecover(15,3,0.1f,0,30,3,1)	,//43
	new SdtAIRecover(15,3,0.1f,0,30,3,1)	,//44
	new SdtAIRecover(15,3,0.1f,0,0,0,1)	,//45
	new SdtAIRecover(10,3,0.1f,0,0,0.1f,1)	,//46
	new SdtAIRecover(10,3,0.1f,0,0,0.1f,1)	//47
	};

	/// <summary>
	/// 47 four-argument rows. The second argument is 3 in every row except row 22, which has 7. The
	/// third and fourth each stay within 0 to 100, and rows 7 to 10 and row 13 are all (10,3,0,0).
	/// The first argument runs from 3.5 to 20, with fractions such as 7.5f written as float
	/// literals.
	/// </summary>
	public static SdtAIJump[] sAIjump = new SdtAIJump[] 
	{	
	new SdtAIJump(10,3,0,0)	, //1
	new SdtAIJump(10,3,10,0)	, //2
	new SdtAIJump(15,3,30,20)	, //3
	new SdtAIJump(15,3,50,50)	, //4
	new SdtAIJump(12,3,75,90)	, //5
	new SdtAIJump(10,3,0,100)	, //6
	new SdtAIJump(10,3,0,0)	, //7
	new SdtAIJump(10,3,0,0)	, //8
	new SdtAIJump(10,3,0,0)	, //9
	new SdtAIJump(10,3,0,0)	, //10
	new SdtAIJump(20,3,10,0)	, //11
	new SdtAIJump(10,3,10,0)	, //12
	new SdtAIJump(10,3,0,0)	, //13
	new SdtAIJump(20,3,20,0)	, //14
	new SdtAIJump(20,3,20,0)	, //15
	new SdtAIJump(20,3,30,50)	, //16
	new SdtAIJump(15,3,30,50)	, //17
	new SdtAIJump(15,3,30,50)	, //18
	new SdtAIJump(10,3,35,60)	, //19
	new SdtAIJump(10,3,65,75)	, //20
	new SdtAIJump(12,3,75,90)	, //21
	new SdtAIJump(8,7,80,100)	, //22
	new SdtAIJump(15,3,50,50)	, //23	
	new SdtAIJump(15,3,50,60)	, //24
	new SdtAIJump(10,3,40,100)	, //25
	new SdtAIJump(20,3,35,50)	, //26
	new SdtAIJump(15,3,30,40)	, //27
	new SdtAIJump(10,3,50,30)	, //28
	new SdtAIJump(12,3,55,35)	, //29
	new SdtAIJump(8,3,35,70)	, //30
	new SdtAIJump(8,3,80,100)	, //31
	new SdtAIJump(8,3,90,80)	, //32
	new SdtAIJump(10,3,0,80)	, //33
	new SdtAIJump(10,3,30,80)	, //34
	new SdtAIJump(7.5f,3,85,35)	, //35
	new SdtAIJump(4.5f,3,75,100)	,//36
	new SdtAIJump(3.5f,3,85,100)	,//37
	new SdtAIJump(4.5f,3,45,100)	,//38
	new SdtAIJump(3.5f,3,100,100)	,//39
	new SdtAIJump(3.5f,3,85,100)	,//40
	new SdtAIJump(10,3,0,100)	,//41
	new SdtAIJump(10,3,100,50)	,//42
	new SdtAIJump(15,3,55,50)	,//43
	new SdtAIJump(15,3,55,50)	,//44
	new SdtAIJump(10,3,0,100)	,//45
	new SdtAIJump(10,3,35,50)	,//46
	new SdtAIJump(8,3,65,90)		//47
	};

	/// <summary>
	/// 47 three-argument rows. The first argument is between 2 and 8, the second is 1 or 2, and the
	/// third runs from 5 (row 41) to 100 (rows 21, 46 and 47). Rows 28 to 35 are all (2,2,95), and
	/// rows 36 to 40 are all (5,1,70).
	/// </summary>
	public static SdtAIBalanceError[] sAIberror = new SdtAIBalanceError[] 
	{	
		new SdtAIBalanceError(7,2,25)	, //1
	  	new SdtAIBalanceError(6,1,50)	, //2
		new SdtAIBalanceError(5,1,70)	, //3
		new SdtAIBalanceError(4,1,80)	, //4
		new SdtAIBalanceError(3,1,95)	, //5
		new SdtAIBalanceError(7,1,80)	, //6
		new SdtAIBalanceError(7,1,25)	, //7
		new SdtAIBalanceError(6,2,30)	, //8
		new SdtAIBalanceError(6,1,40)	, //9
		new SdtAIBalanceError(5,2,45)	, //10
		new SdtAIBalanceError(5,1,45)	, //11
		new SdtAIBalanceError(5,1,50)	, //12
		new SdtAIBalanceError(4,2,60)	, //13
		new SdtAIBalanceError(4,2,65)	, //14
		new SdtAIBalanceError(4,1,70)	, //15
		new SdtAIBalanceError(4,2,75)	, //16
		new SdtAIBalanceError(4,1,80)	, //17
		new SdtAIBalanceError(3,2,85)	, //18
		new SdtAIBalanceError(3,2,90)	, //19
		new SdtAIBalanceError(3,1,95)	, //20
		new SdtAIBalanceError(2,1,100)	, //21
		new SdtAIBalanceError(5,1,40)	, //22
	  	new SdtAIBalanceError(5,1,40)	, //23
		new SdtAIBalanceError(5,1,40)	, //24
		new SdtAIBalanceError(5,1,40)	, //25
		new SdtAIBalanceError(5,1,50)	, //26
		new SdtAIBalanceError(5,1,50)	, //27
		new SdtAIBalanceError(2,2,95)	, //28
		new SdtAIBalanceError(2,2,95)	, //29
		new SdtAIBalanceError(2,2,95)	, //30
		new SdtAIBalanceError(2,2,95)	, //31
		new SdtAIBalanceError(2,2,95)	, //32
		new SdtAIBalanceError(2,2,95)	, //33
		new SdtAIBalanceError(2,2,95)	, //34
		new SdtAIBalanceError(2,2,95)	, //35
		new SdtAIBalanceError(5,1,70)	,//36
		new SdtAIBalanceError(5,1,70)	,//37
		new SdtAIBalanceError(5,1,70)	,//38
		new SdtAIBalanceError(5,1,70)	,//39
		new SdtAIBalanceError(5,1,70)	,//40
		new SdtAIBalanceError(6,1,5)	,//41
		new SdtAIBalanceError(4,1,80)	,//42
		new SdtAIBalanceError(4,1,80)	,//43
		new SdtAIBalanceError(4,1,90)	,//44
		new SdtAIBalanceError(8,1,10)	,//45
	   	new SdtAIBalanceError(3,1,100)	,//46
  		new SdtAIBalanceError(3,1,100)	//47
	};

	/// <summary>
	/// 91 rows, longer than the 47-row tables, so an index valid here need not be valid in those.
	/// It matches the length of the three SdtAITypeColor tables below, whose labels run from 0 to
	/// 90. Each row passes four numbers and a four-element eAILevel array; the declared [4] makes
	/// the compiler reject any initializer without exactly four values. The first two numbers are
	/// always (8,100), (200,50), (6,100) or (6,50). Many rows repeat one eAILevel in all four
	/// slots. Rows 1 to 3 put TYPE_NULL in some slots, and other rows mix different values.
	/// </summary>
	public static SdtAITypeChange[] sAItype=new SdtAITypeChange[]
	{
	new SdtAITypeChange(8,100,20,1,new eAILevel[4]{eAILevel.TYPE_NULL,eAILevel.TYPE_NULL,eAILevel.TYPE_B_1_04,eAILevel.TYPE_B_1_04})	, //1
	new SdtAITypeChange(8,100,20,1,new eAILevel[4]{eAILevel.TYPE_NULL,eAILevel.EXT_B_1_01,eAILevel.TYPE_NULL,eAILevel.EXT_B_1_01})	, //2
	new SdtAITypeChange(8,100,20,1,new eAILevel[4]{eAILevel.TYPE_NULL,eAILevel.EXT_B_1_01,eAILevel.TYPE_NULL,eAILevel.EXT_B_1_01})	, //3
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_01,eAILevel.TYPE_B_3_01,eAILevel.TYPE_B_3_01,eAILevel.TYPE_B_3_01})	, //4
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_04,eAILevel.TYPE_B_3_04,eAILevel.TYPE_B_3_04,eAILevel.TYPE_B_3_04})	, //5
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_02,eAILevel.TYPE_B_3_02,eAILevel.TYPE_B_3_02,eAILevel.TYPE_B_3_02})	, //6
	new SdtAITypeChange(6,100,20,40,new eAILevel[4]{eAILevel.EXT_B_3_03,eAILevel.EXT_B_1_01,eAILevel.EXT_B_1_01,eAILevel.EXT_B_3_03})	, //7
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05})	, //8
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06})	, //9
	new SdtAITypeChange(8,100,20,1,new eAILevel[4]{eAILevel.TYPE_B_3_03,eAILevel.EXT_B_1_01,eAILevel.TYPE_B_3_03,eAILevel.EXT_B_1_01})	, //10
	new SdtAITypeChange(8,100,20,1,new eAILevel[4]{eAILevel.TYPE_B_3_03,eAILevel.EXT_B_1_01,eAILevel.TYPE_B_3_03,eAILevel.EXT_B_1_01})	, //11
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_07,eAILevel.TYPE_B_3_07,eAILevel.TYPE_B_3_07,eAILevel.TYPE_B_3_07})	, //12
	new SdtAITypeChange(8,100,15,1,new eAILevel[4]{eAILevel.TYPE_B_1_05,eAILevel.EXT_B_1_01,eAILevel.EXT_B_1_01,eAILevel.EXT_B_1_01})	, //13
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_08,eAILevel.TYPE_B_3_08,eAILevel.TYPE_B_3_08,eAILevel.TYPE_B_3_08})	, //14
	new SdtAITypeChange(200,50,30,40,new eAILevel[4]{eAILevel.TYPE_B_3_09,eAILevel.TYPE_B_3_09,eAILevel.TYPE_B_3_09,eAILevel.TYPE_B_3_09})	, //15
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_10,eAILevel.TYPE_B_3_10,eAILevel.TYPE_B_3_10,eAILevel.TYPE_B_3_10})	, //16
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01})	, //17
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_1_02,eAILevel.TYPE_B_1_02,eAILevel.TYPE_B_1_02,eAILevel.TYPE_B_1_02})	, //18
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_1_03,eAILevel.TYPE_B_1_03,eAILevel.TYPE_B_1_03,eAILevel.TYPE_B_1_03})	, //19
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01})	, //20
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_2_02,eAILevel.TYPE_B_2_02,eAILevel.TYPE_B_2_02,eAILevel.TYPE_B_2_02})		, //21
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01,eAILevel.TYPE_B_1_01})	, //22
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_01,eAILevel.TYPE_B_3_01,eAILevel.TYPE_B_3_01,eAILevel.TYPE_B_3_01})	, //23	
	new SdtAITypeChange(6,100,5,30,new eAILevel[4]{eAILevel.TYPE_B_3_06,eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_05,eAILevel.TYPE_B_3_06})	, //24
	new SdtAITypeChange(6,100,5,10,new eAILevel[4]{eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_07,eAILevel.EXT_B_1_05,eAILevel.TYPE_B_3_10})	, //25
	new SdtAITypeChange(6,100,20,40,new eAILevel[4]{eAILevel.EXT_B_3_03,eAILevel.TYPE_B_3_07,eAILevel.EXT_B_1_05,eAILevel.EXT_B_3_03})	, //26
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_04,eAILevel.TYPE_B_3_04,eAILevel.TYPE_B_3_04,eAILevel.TYPE_B_3_04})	, //27
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_02,eAILevel.TYPE_B_3_02,eAILevel.TYPE_B_3_02,eAILevel.TYPE_B_3_02})	, //28
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05})	, //29
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06})	,//30
	new SdtAITypeChange(200,50,30,40,new eAILevel[4]{eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11,eAILevel.EXT_B_3_01,eAILevel.TYPE_B_3_11})	,//31
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})	,//32
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})	,//33
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})	,//34
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})	,//35
	new SdtAITypeChange(6,100,30,30,new eAILevel[4]{eAILevel.TYPE_M_03,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_03,eAILevel.EXT_B_1_03})	,//36
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})	,//37
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})	,//38
	new SdtAITypeChange(6,100,20,15,new eAILevel[4]{eAILevel.EXT_B_1_04,eAILevel.EXT_B_1_02,eAILevel.EXT_B_1_05,eAILevel.EXT_B_1_04})		,//39
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_01,eAILevel.TYPE_M_01,eAILevel.TYPE_M_01,eAILevel.TYPE_M_01})	,//40
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12})		,//41
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12})  	,//42
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_01,eAILevel.TYPE_M_01,eAILevel.TYPE_M_01,eAILevel.TYPE_M_01})	,//43
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_02,eAILevel.TYPE_M_02,eAILevel.TYPE_M_02,eAILevel.TYPE_M_02})	,//44
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12})  	,//45
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_01,eAILevel.TYPE_M_01,eAILevel.TYPE_M_01,eAILevel.TYPE_M_01})	,//46
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06,eAILevel.TYPE_B_3_06})	,//47
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11})	,//48
	new SdtAITypeChange(200,50,30,40,new eAILevel[4]{eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_11})	,//49
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11,eAILevel.TYPE_B_3_11})	,//50
	new SdtAITypeChange(200,50,60,100,new eAILevel[4]{eAILevel.EXT_B_3_01,eAILevel.EXT_B_3_01,eAILevel.EXT_B_3_01,eAILevel.TYPE_B_3_12})	,//51
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_02,eAILevel.TYPE_M_02,eAILevel.TYPE_M_02,eAILevel.TYPE_M_02})	,//52
	new SdtAITypeChange(200,50,90,45,new eAILevel[4]{eAILevel.EXT_B_3_01,eAILevel.EXT_B_3_01,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12})	,//53
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05,eAILevel.TYPE_B_3_05})	,//54
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12,eAILevel.TYPE_B_3_12})	,//55
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//56
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//57
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//58
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//59
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//60
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//61
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//62
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01,eAILevel.TYPE_MQ_01})	,//63
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_07,eAILevel.TYPE_M_07,eAILevel.TYPE_M_07,eAILevel.TYPE_M_07})	,//64
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_07,eAILevel.TYPE_M_07,eAILevel.TYPE_M_07,eAILevel.TYPE_M_07})	,//65
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_08,eAILevel.TYPE_M_08,eAILevel.TYPE_M_08,eAILevel.TYPE_M_08})	,//66
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_07,eAILevel.TYPE_M_07,eAILevel.TYPE_M_07,eAILevel.TYPE_M_07})	,//67
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_08,eAILevel.TYPE_M_08,eAILevel.TYPE_M_08,eAILevel.TYPE_M_08})	,//68
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//69
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_04,eAILevel.TYPE_M_04,eAILevel.TYPE_M_04,eAILevel.TYPE_M_04})	,//70
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_05,eAILevel.TYPE_M_05,eAILevel.TYPE_M_05,eAILevel.TYPE_M_05})	,//71
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_05,eAILevel.TYPE_M_05,eAILevel.TYPE_M_05,eAILevel.TYPE_M_05})	,//72
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_M_06,eAILevel.TYPE_M_06,eAILevel.TYPE_M_06,eAILevel.TYPE_M_06})	,//73
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//74
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//75
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//76
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//77
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//78
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//79
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//80
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02,eAILevel.TYPE_MQ_02})	,//81
	new SdtAITypeChange(200,50,30,100,new eAILevel[4]{eAILevel.EXT_MQ_01,eAILevel.EXT_MQ_01,eAILevel.EXT_MQ_01,eAILevel.EXT_MQ_01})	,//82
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.EXT_MQ_01,eAILevel.EXT_MQ_01,eAILevel.EXT_MQ_01,eAILevel.EXT_MQ_01})	,//83
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//84
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//85
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//86
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//87
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//88
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//89
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	,//90
	new SdtAITypeChange(6,50,30,100,new eAILevel[4]{eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01,eAILevel.DIY_01})	//91
	};
	
	/// <summary>
	/// Fifteen ints, indexes 0 to 14, each 3 or 4. Indexes 7 and 9 to 14 hold 4, and the rest hold
	/// 3. The body, left and right colour tables that follow each hold 91 rows of six values
	/// between 0 and 255. They are not copies of one another: for example, row 1 differs in its
	/// last three values across all three tables. In the right table, rows 40, 41, 44 and 46 begin
	/// with 55,55,55, where the body and left tables have 190,50,50 in those rows.
	/// </summary>
	public static int[] sBalanceParts=new int[]{3,3,3,3,3,3,3,4,3,4,4,4,4,4,4};
	
	//body -------------------------------------------------------------------
	public static SdtAITypeColor[] sAIBodyColor = new SdtAITypeColor[]
	{	
		new SdtAITypeColor(100,155,225,100,155,225),		//0
		new SdtAITypeColor(100,155,225,100,155,225),		//1
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//2
		new SdtAITypeColor(255,125,176,196,127,189),		//3
		new SdtAITypeColor(181,175,205, 96,24,34 ),		//4
		new SdtAITypeColor(80 ,40 ,40 ,80 ,40 ,40 ),		//5
		new SdtAITypeColor(134,157,125, 160,204,157),		//6
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//7
		new SdtAITypeColor(255,255,255,255,255,255),		//8
		new SdtAITypeColor(100,58 ,127,100,58 ,127),		//9
		new SdtAITypeColor(100,58 ,127,100,58 ,127),		//10
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//11
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//12
		new SdtAITypeColor(107,183,111,107,183,111),		//13
		new SdtAITypeColor(107,183,111,107,183,111),		//14
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//15
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//16
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//17
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//18
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//19
		new SdtAITypeColor(70 ,70 ,190,70 ,70 ,190),		//20
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//21
		new SdtAITypeColor(34 ,57 ,25 ,60 ,104,57 ),		//22
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//23
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//24
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//25
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//26
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//27
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//28
		new SdtAITypeColor(255,146,0  ,168,77,0  ),		//29
		new SdtAITypeColor(255,210,100,255,210,100),		//30
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//31
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//32
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//33
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//34
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//35
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//36
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//37
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//38
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//39
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//40
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//41
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//42
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//43
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//44
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//45
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//46
		new SdtAITypeColor(255,210,100,255,210,100),		//47
		new SdtAITypeColor(255,210,100,255,210,100),		//48
		new SdtAITypeColor(255,210,100,255,210,100),		//49
		new SdtAITypeColor(255,210,100,255,210,100),		//50
		new SdtAITypeColor(255,210,100,255,210,100),		//51
		new SdtAITypeColor(255,210,100,255,210,100),		//52
		new SdtAITypeColor(255,210,100,255,210,100),		//53
		new SdtAITypeColor(255,210,100,255,210,100),		//54
		new SdtAITypeColor(255,69,0   ,255,69,0   ),		//55
		new SdtAITypeColor(64,224,208 ,64,224,208 ),		//56
		new SdtAITypeColor(160,82,45  ,160,82,45  ),		//57
		new SdtAITypeColor(46,139,87  ,46,139,87  ),		//58
		new SdtAITypeColor(153,50,204 ,153,50,204 ),		//59
		new SdtAITypeColor(184,134,11 ,184,134,11 ),		//60
		new SdtAITypeColor(0,128,128  ,0,128,128  ),		//61
		new SdtAITypeColor(0,255,255  ,0,255,255  ),		//62
		new SdtAITypeColor(110,165,255,110,165,255),		//63
		new SdtAITypeColor(240,140,20 ,240,140,20 ),		//64
		new SdtAITypeColor(200,255,255,200,255,255),		//65
		new SdtAITypeColor(210,105,55 ,55,170,55),		//66
		new SdtAITypeColor(211,211,211,211,211,211),		//67
		new SdtAITypeColor(240,230,140,240,230,140),		//68
		new SdtAITypeColor(173,255,47 ,173,255,47 ),		//69
		new SdtAITypeColor(255,99,71  ,255,99,71  ),		//70
		new SdtAITypeColor(30,144,255 ,30,144,255 ),		//71
		new SdtAITypeColor(124,252,0  ,124,252,0  ),		//72
		new SdtAITypeColor(32,178,170 ,32,178,170 ),		//73
		new SdtAITypeColor(128,0,0    ,128,0,0    ),		//74
		new SdtAITypeColor(0,0,205    ,0,0,205    ),		//75
		new SdtAITypeColor(255,69,0   ,255,69,0   ),		//76
		new SdtAITypeColor(205,133,63 ,205,133,63 ),		//77
		new SdtAITypeColor(46,139,87  ,46,139,87  ),		//78
		new SdtAITypeColor(106,90,205 ,106,90,205 ),		//79
		new SdtAITypeColor(112,128,144,112,128,144),		//80
		new SdtAITypeColor(75,0,130   ,75,0,130   ),		//81
		new SdtAITypeColor(127,255,212,127,255,212),		//82
		new SdtAITypeColor(255,255,0,60,60,60)	,		//83
		new SdtAITypeColor(255,255,0,60,60,60)	,		//84
		new SdtAITypeColor(255,255,0,60,60,60)	,		//85
		new SdtAITypeColor(255,255,0,60,60,60)	,		//86
		new SdtAITypeColor(255,255,0,60,60,60)	,		//87
		new SdtAITypeColor(255,255,0,60,60,60)	,		//88
		new SdtAITypeColor(255,255,0,60,60,60)	,		//89
		new SdtAITypeColor(255,255,0,60,60,60)					//90
	};
	
	//left -------------------------------------------------------------------
	public static SdtAITypeColor[] sAILeftColor = new SdtAITypeColor[]
	{	
		new SdtAITypeColor(100,155,225,100,155,225),		//0
		new SdtAITypeColor(100,155,225,65,65,65),		//1
		new SdtAITypeColor(168,77,0,168,77,0),		//2
		new SdtAITypeColor(255,125,176,255,125,176),		//3
		new SdtAITypeColor(125,131,159,125,131,159),		//4
		new SdtAITypeColor(80 ,40 ,40 ,80 ,40 ,40 ),		//5
		new SdtAITypeColor(34 ,57 ,25 ,34 ,57 ,25 ),		//6
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//7
		new SdtAITypeColor(255,255,255,255,255,255),		//8
		new SdtAITypeColor(100,58 ,127,100,58 ,127),		//9
		new SdtAITypeColor(100,58 ,127,100,58 ,127),		//10
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//11
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//12
		new SdtAITypeColor(107,183,111,107,183,111),		//13
		new SdtAITypeColor(107,183,111,107,183,111),		//14
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//15
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//16
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//17
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//18
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//19
		new SdtAITypeColor(70 ,70 ,190,70 ,70 ,190),		//20
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//21
		new SdtAITypeColor(34 ,57 ,25 ,34 ,57 ,25 ),		//22
		new SdtAITypeColor(168,77,0,168,77,0),		//23
		new SdtAITypeColor(168,77,0,168,77,0),		//24
		new SdtAITypeColor(168,77,0,168,77,0),		//25
		new SdtAITypeColor(168,77,0,168,77,0),		//26
		new SdtAITypeColor(168,77,0,168,77,0),		//27
		new SdtAITypeColor(168,77,0,168,77,0),		//28
		new SdtAITypeColor(168,77,0,168,77,0),		//29
		new SdtAITypeColor(255,210,100,255,210,100),		//30
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//31
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//32
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//33
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//34
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//35
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//36
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//37
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//38
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//39
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//40
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//41
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//42
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//43
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//44
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//45
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//46
		new SdtAITypeColor(255,210,100,255,210,100),		//47
		new SdtAITypeColor(255,210,100,255,210,100),		//48
		new SdtAITypeColor(255,210,100,255,210,100),		//49
		new SdtAITypeColor(255,210,100,255,210,100),		//50
		new SdtAITypeColor(255,210,100,255,210,100),		//51
		new SdtAITypeColor(255,210,100,255,210,100),		//52
		new SdtAITypeColor(255,210,100,255,210,100),		//53
		new SdtAITypeColor(255,210,100,255,210,100),		//54
		new SdtAITypeColor(255,69,0   ,255,69,0   ),		//55
		new SdtAITypeColor(64,224,208 ,64,224,208 ),		//56
		new SdtAITypeColor(160,82,45  ,160,82,45  ),		//57
		new SdtAITypeColor(46,139,87  ,46,139,87  ),		//58
		new SdtAITypeColor(153,50,204 ,153,50,204 ),		//59
		new SdtAITypeColor(184,134,11 ,184,134,11 ),		//60
		new SdtAITypeColor(0,128,128  ,0,128,128  ),		//61
		new SdtAITypeColor(0,255,255  ,0,255,255  ),		//62
		new SdtAITypeColor(110,165,255,110,165,255),		//63
		new SdtAITypeColor(240,140,20 ,240,140,20 ),		//64
		new SdtAITypeColor(200,255,255,200,255,255),		//65
		new SdtAITypeColor(210,105,55 ,55,170,55),		//66
		new SdtAITypeColor(211,211,211,211,211,211),		//67
		new SdtAITypeColor(240,230,140,240,230,140),		//68
		new SdtAITypeColor(173,255,47 ,173,255,47 ),		//69
		new SdtAITypeColor(255,99,71  ,255,99,71  ),		//70
		new SdtAITypeColor(30,144,255 ,30,144,255 ),		//71
		new SdtAITypeColor(124,252,0  ,124,252,0  ),		//72
		new SdtAITypeColor(32,178,170 ,32,178,170 ),		//73
		new SdtAITypeColor(128,0,0    ,128,0,0    ),		//74
		new SdtAITypeColor(0,0,205    ,0,0,205    ),		//75
		new SdtAITypeColor(255,69,0   ,255,69,0   ),		//76
		new SdtAITypeColor(205,133,63 ,205,133,63 ),		//77
		new SdtAITypeColor(46,139,87  ,46,139,87  ),		//78
		new SdtAITypeColor(106,90,205 ,106,90,205 ),		//79
		new SdtAITypeColor(112,128,144,112,128,144),		//80
		new SdtAITypeColor(75,0,130   ,75,0,130   ),		//81
		new SdtAITypeColor(127,255,212,127,255,212),		//82
		new SdtAITypeColor(255,255,0,60,60,60)	,		//83
		new SdtAITypeColor(255,255,0,60,60,60)	,		//84
		new SdtAITypeColor(255,255,0,60,60,60)	,		//85
		new SdtAITypeColor(255,255,0,60,60,60)	,		//86
		new SdtAITypeColor(255,255,0,60,60,60)	,		//87
		new SdtAITypeColor(255,255,0,60,60,60)	,		//88
		new SdtAITypeColor(255,255,0,60,60,60)	,		//89
		new SdtAITypeColor(255,255,0,60,60,60)					//90
	};
	
	//right -------------------------------------------------------------------
	public static SdtAITypeColor[] sAIRightColor = new SdtAITypeColor[]
	{	
		new SdtAITypeColor(100,155,225,100,155,225),		//0
		new SdtAITypeColor(100,155,225,62,58,127),		//1
		new SdtAITypeColor(168,77,0,168,77,0),		//2
		new SdtAITypeColor(255,125,176,255,125,176),		//3
		new SdtAITypeColor(125,131,159,125,131,159),		//4
		new SdtAITypeColor(80 ,40 ,40 ,80 ,40 ,40 ),		//5
		new SdtAITypeColor(34 ,57 ,25 ,34 ,57 ,25 ),		//6
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//7
		new SdtAITypeColor(255,255,255,255,255,255),		//8
		new SdtAITypeColor(100,58 ,127,100,58 ,127),		//9
		new SdtAITypeColor(100,58 ,127,100,58 ,127),		//10
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//11
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//12
		new SdtAITypeColor(107,183,111,107,183,111),		//13
		new SdtAITypeColor(107,183,111,107,183,111),		//14
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//15
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//16
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//17
		new SdtAITypeColor(189,189,95 ,189,189,95 ),		//18
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//19
		new SdtAITypeColor(70 ,70 ,190,70 ,70 ,190),		//20
		new SdtAITypeColor(150,90 ,255,100,50 ,100),		//21
		new SdtAITypeColor(34 ,57 ,25 ,34 ,57 ,25 ),		//22
		new SdtAITypeColor(168,77,0,168,77,0),		//23
		new SdtAITypeColor(168,77,0,168,77,0),		//24
		new SdtAITypeColor(168,77,0,168,77,0),		//25
		new SdtAITypeColor(168,77,0,168,77,0),		//26
		new SdtAITypeColor(168,77,0,168,77,0),		//27
		new SdtAITypeColor(168,77,0,168,77,0),		//28
		new SdtAITypeColor(168,77,0,168,77,0),		//29
		new SdtAITypeColor(255,210,100,255,210,100),		//30
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//31
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//32
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//33
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//34
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//35
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//36
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//37
		new SdtAITypeColor(50 ,50 ,50 ,50 ,50 ,50 ),		//38
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//39
		new SdtAITypeColor(55 ,55 ,55 ,190,50 ,50 ),		//40
		new SdtAITypeColor(55 ,55 ,55 ,190,50 ,50 ),		//41
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//42
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//43
		new SdtAITypeColor(55 ,55 ,55 ,190,50 ,50 ),		//44
		new SdtAITypeColor(190,50 ,50 ,190,50 ,50 ),		//45
		new SdtAITypeColor(55 ,55 ,55 ,190,50 ,50 ),		//46
		new SdtAITypeColor(255,210,100,255,210,100),		//47
		new SdtAITypeColor(255,210,100,255,210,100),		//48
		new SdtAITypeColor(255,210,100,255,210,100),		//49
		new SdtAITypeColor(255,210,100,255,210,100),		//50
		new SdtAITypeColor(255,210,100,255,210,100),		//51
		new SdtAITypeColor(255,210,100,255,210,100),		//52
		new SdtAITypeColor(255,210,100,255,210,100),		//53
		new SdtAITypeColor(255,210,100,255,210,100),		//54
		new SdtAITypeColor(255,69,0   ,255,69,0   ),		//55
		new SdtAITypeColor(64,224,208 ,64,224,208 ),		//56
		new SdtAITypeColor(160,82,45  ,160,82,45  ),		//57
		new SdtAITypeColor(46,139,87  ,46,139,87  ),		//58
		new SdtAITypeColor(153,50,204 ,153,50,204 ),		//59
		new SdtAITypeColor(184,134,11 ,184,134,11 ),		//60
		new SdtAITypeColor(0,128,128  ,0,128,128  ),		//61
		new SdtAITypeColor(0,255,255  ,0,255,255  ),		//62
		new SdtAITypeColor(110,165,255,110,165,255),		//63
		new SdtAITypeColor(240,140,20 ,240,140,20 ),		//64
		new SdtAITypeColor(200,255,255,200,255,255),		//65
		new SdtAITypeColor(210,105,55 ,55,170,55),		//66
		new SdtAITypeColor(211,211,211,211,211,211),		//67
		new SdtAITypeColor(240,230,140,240,230,140),		//68
		new SdtAITypeColor(173,255,47 ,173,255,47 ),		//69
		new SdtAITypeColor(255,99,71  ,255,99,71  ),		//70
		new SdtAITypeColor(30,144,255 ,30,144,255 ),		//71
		new SdtAITypeColor(124,252,0  ,124,252,0  ),		//72
		new SdtAITypeColor(32,178,170 ,32,178,170 ),		//73
		new SdtAITypeColor(128,0,0    ,128,0,0    ),		//74
		new SdtAITypeColor(0,0,205    ,0,0,205    ),		//75
		new SdtAITypeColor(255,69,0   ,255,69,0   ),		//76
		new SdtAITypeColor(205,133,63 ,205,133,63 ),		//77
		new SdtAITypeColor(46,139,87  ,46,139,87  ),		//78
		new SdtAITypeColor(106,90,205 ,106,90,205 ),		//79
		new SdtAITypeColor(112,128,144,112,128,144),		//80
		new SdtAITypeColor(75,0,130   ,75,0,130   ),		//81
		new SdtAITypeColor(127,255,212,127,255,212),		//82
		new SdtAITypeColor(255,255,0,60,60,60)	,		//83
		new SdtAITypeColor(255,255,0,60,60,60)	,		//84
		new SdtAITypeColor(255,255,0,60,60,60)	,		//85
		new SdtAITypeColor(255,255,0,60,60,60)	,		//86
		new SdtAITypeColor(255,255,0,60,60,60)	,		//87
		new SdtAITypeColor(255,255,0,60,60,60)	,		//88
		new SdtAITypeColor(255,255,0,60,60,60)	,		//89
		new SdtAITypeColor(255,255,0,60,60,60)					//90
	};
}
