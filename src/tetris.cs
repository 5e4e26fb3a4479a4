/*
 * Holds the game's shared static state and helpers: the current mode, style and difficulty, the
 * saved settings in data, sprite-digit display, world-space hit tests and a per-frame input flag.
 * On Start, readconfig loads the profile JSON once per run, recomputes a SHA-1 over a fixed prefix
 * plus selected fields, and resets data to defaults when the file is empty or the digest differs
 * from the stored sha. writeconfig stamps data.sha the same way before writing. The SHA-1 keeps
 * its state in static fields, so SHA1_init, SHA1_addBytes and SHA1_getDigest must run in that
 * order and never interleave.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;

public class tetris : MonoBehaviour {
	public enum ModeIndex{
		MI_CLASSIC 	= 0,
		MI_FOUR 	= 1,
		MI_FIVE 	= 2,
		MI_FULL 	= 3,
		MI_CUSTOM 	= 4,
	}

	public enum STYLE{
		STYLE_RETRO 	= 0,
		STYLE_MODEL 	= 1,
		STYLE_LIGHT 	= 2,
		STYLE_PENCIL 	= 3,
		STYLE_TRAPEZOID = 4,
	}

	[System.Serializable]
	public class sCubeProperty{
		public int direction;					//0下 1上
		public int changetype;					//0顺时针 1逆时针
		public int riselinetime;				//升行间隔 ms
		public int riselinenumber;				//升行数

		public List<int> blocktypes;			//块类型
		public List<int> blocktyperands;		//块类型出现概率

		public bool bGhost;						//幽灵块
		public int rotateDir;					//当前升行顺逆
		public bool bInvisible;					//隐形方块
		public int disappearTime;				//消失时间

		public sCubeProperty(){					//默认属性
			direction = 0;
			changetype = 0;
			riselinetime = 0;
			riselinenumber = 0;
			blocktypes = new List<int>();
			blocktyperands = new List<int>();
			bGhost = false;
			rotateDir = 0;
			bInvisible = false;
			disappearTime = 0;
		}
	}

	[System.Serializable]			//高分榜数据 统一写入
	public class sTetrisData{
		public int highScore_classic = 0;
		public int highScore_four = 0;
		public int highScore_five = 0;
		public int highScore_full = 0;
		public int highScore_custom = 0;
		public int curOp = 0;
		public int music_gameboy = 0;
		public int music_model = 0;
		public int music_light = 0;
		public int music_pencil = 0;
		public int music_trapezoid = 0;
		public string sha;
		public int moveSensitiveX = 30;		//画面触控固定
		public int moveSensitiveY = 50;
		public float curBtnPos = -3;		//触控位置记录
		public float curScnPos = -3;
		public bool musicOn = true;			//背景音乐
	}

	public static int curStyle = 0;				//样式 = 0
	public static ModeIndex curMode = ModeIndex.MI_CLASSIC;		//游戏模式
	public static int curDifficult = 0;					//当前难度分层
	/// <summary>
	/// Replaced wholesale by readconfig's deserialization, so callers should read tetris.data each
	/// time rather than cache the reference.
	/// </summary>
	public static sTetrisData data = new sTetrisData();

	/// <summary>
	/// Cleared here in Update; tetrisTouch.Update sets it and skips its own work when it is already
	/// set, so touch input is handled once per frame.
	/// </summary>
	public static bool bDotouch = false;

	//---------------根据构件数字设置图片显示用

	private static void setnumber(int number, GameObject[] objs, Sprite[] pics,Sprite bg){
		// Digits go least significant first, so objs[0] gets the ones digit: 305 on four slots
		// gives 5, 0, 3, then bg. Once number reaches 0 every remaining slot shows bg, and 0
		// itself shows bg everywhere.
		for(int i = 0;i < objs.Length;++i){
			if(number <= 0){
				objs[i].GetComponent<SpriteRenderer>().sprite = bg;
				continue;

			}
			objs[i].GetComponent<SpriteRenderer>().sprite = pics[number % 10];
			number /= 10;
		}
	}

	//---------------------点击矩形区域判断

	public static bool touchMouseRect(GameObject rectObj,float width = 0.5f,float height = 0.5f){
		Vector3 worldPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		return touchRect (worldPos, rectObj, width, height);
	}
	public static bool touchTouchRect(GameObject rectObj,float width = 0.5f,float height = 0.5f){
		// Reads the most recent touch, so the caller must have checked that Input.touchCount is
		// above zero.
		Vector3 worldPos = Camera.main.ScreenToWorldPoint (Input.GetTouch (Input.touchCount - 1).position);
		return touchRect (worldPos, rectObj, width, height);
	}
	/// <summary>
	/// width and height are half-extents with strict bounds, and z is ignored: a rect at (1,2) with
	/// width 1 accepts x strictly between 0 and 2.
	/// </summary>
	private static bool touchRect(Vector3 touchPos,GameObject rectObj,float width = 0.5f,float height = 0.5f){
		bool retFlag = false;
		Vector3 rectPos = rectObj.transform.position;

		if (touchPos.x < rectPos.x + width
			&& touchPos.x > rectPos.x - width
			&& touchPos.y < rectPos.y + height
			&& touchPos.y > rectPos.y - height) {
			retFlag = true;
		}
		return retFlag;
	}

	//----------------根据图片数字集设置数字

	public static void setNumber(int number,ref GameObject[] numberObjs,Sprite[] numberSprs,bool showZero = true){
		// Negative values display as 0.
		if (number < 0) {
			number = 0;
		}
		for(int i = 0;i < numberObjs.Length;++i){
			// With showZero true, unused high slots show the digit 0, so 42 on four slots reads
			// 0042; with it false they are hidden, and 0 hides every slot.
			if (number <= 0 && !showZero) {
				numberObjs [i].SetActive (false);
				continue;
			}
			numberObjs[i].SetActive(true);
			numberObjs[i].GetComponent<SpriteRenderer>().sprite = numberSprs[number % 10];
			number /= 10;
		}
	}

	//---------------------------计算存档正确性校对算法 SHA1---------------------


	private static bool bRead = false;			//保证只读一次配置

	/// <summary>
	/// Standard SHA-1 initial hash values, reloaded by SHA1_init before each digest.
	/// </summary>
	private static uint H0 = 0x67452301;
	private static uint H1 = 0xEFCDAB89;
	private static uint H2 = 0x98BADCFE;
	private static uint H3 = 0x10325476;
	private static uint H4 = 0xC3D2E1F0;

	/// <summary>
	/// Filled by SHA1_addBytes and read by SHA1_process; SHA1_init clears it.
	/// </summary>
	private static List<byte> bytes = new List<byte> ();
	/// <summary>
	/// Bytes in the current 64-byte block; SHA1_process resets it to 0.
	/// </summary>
	private static int unprocessedBytes = 0;
	/// <summary>
	/// Total bytes added; SHA1_getDigest reads it for the length field before padding adds more.
	/// </summary>
	private static uint size = 0;

    private void Start()
    {
		readconfig ();
    }

	private void Update(){
		bDotouch = false;
	}

	//创建新配置文件
	private static void init(){
		data.music_gameboy = 0;
		data.music_model = 0;
		data.music_light = 0;
		data.music_pencil = 0;
		data.music_trapezoid = 0;
		
		data.highScore_classic = 0;
		data.highScore_four = 0;
		data.highScore_five = 0;
		data.highScore_full = 0;
		data.highScore_custom = 0;
		data.curOp = 0;
		data.moveSensitiveX = 30;
		data.moveSensitiveY = 50;
		data.curBtnPos = -3;
		data.curScnPos = -3;
	}

	//读取配置文件
	private static void readconfig(){
		if (bRead == true) {
			return;		
		}
		bRead = true;

		// OpenOrCreate creates an empty file on first run, which the empty-string branch below
		// turns into defaults.
		FileStream fs = new FileStream (Application.persistentDataPath + "/profile", FileMode.OpenOrCreate);
		StreamReader sr = new StreamReader (fs);
		string str = sr.ReadToEnd ();
		sr.Close ();
		fs.Close ();

		if (str.Length == 0) {
			init();
			return;
		}
		data = JsonUtility.FromJson<sTetrisData> (str);
		// The digest is recomputed from the freshly loaded fields; a mismatch resets them in
		// place.
		if (checksha_config() == false) {
			init();
		}
	}

	//写入配置,调用时确保下次写入之前，所有数据不会变化
	public static void writeconfig(){
		string shaStr;
		// The checksum is taken from the current field values, so the JSON written below carries a
		// matching sha.
		genshastring_config (out shaStr);
		data.sha = shaStr;

		string json = JsonUtility.ToJson (data);
		// false overwrites the file instead of appending.
		System.IO.StreamWriter sw = new System.IO.StreamWriter (Application.persistentDataPath + "/profile", false); 
		sw.Write (json);
		sw.Close ();
	}

	//存档匹配
	private static bool checksha_config(){
		string shaStr;
		genshastring_config (out shaStr);
		if (shaStr != data.sha) {
			return false;		
		}
		return true;
	}

	//计算存档sha字符串
	private static void genshastring_config(out string shastring){
		string str;
		genplainstring_config (out str);
		genshastring (str, out shastring);
	}
	private static void genplainstring_config(out string ss){
		ss = string.Empty;			
		// Values are appended with their default string form and no separators, after this fixed
		// prefix. Changing the prefix or the order makes every existing saved sha fail the check.
		ss += "tetteetrirs sssentaaatttte BEGIN";
		ss += data.highScore_classic;
		ss += data.highScore_four;
		ss += data.highScore_five;
		ss += data.highScore_full;
		ss += data.highScore_custom;
		ss += data.curOp;
		ss += data.moveSensitiveX;
		ss += data.moveSensitiveY;
		ss += data.curBtnPos;
		ss += data.curScnPos;
	}

	//以下为sha的算法

	private static void genshastring(string strin,out string retstr){

		// Required because the hash state is static and would otherwise carry over from the
		// previous digest.
		SHA1_init();		//初始化SHA为零值
		byte[] tembytes = System.Text.Encoding.Default.GetBytes(strin);

		SHA1_addBytes(tembytes, tembytes.Length);			//生成

		byte[] b = SHA1_getDigest ();

		retstr = string.Empty;
		// Each byte is formatted with "X" and no width, so 0x0A becomes "A" while 0xAB becomes
		// "AB".
		for (int i = 0; i < b.Length; ++i) {
			byte byteBuff = b[i];
			string str = byteBuff.ToString ("X");
			retstr += str;
		}
	}

	private static void SHA1_init(){			//初始化
		H0 = 0x67452301;
		H1 = 0xEFCDAB89;
		H2 = 0x98BADCFE;
		H3 = 0x10325476;
		H4 = 0xC3D2E1F0;
		bytes.Clear ();
		unprocessedBytes = 0;
		size = 0;
	}

	/// <summary>
	/// Rotate left; the callers only use 1, 5 and 30 bits.
	/// </summary>
	private static uint SHA1_lrot(uint x, int bits) {
		return (x << bits) | (x >> (32 - bits));
	}
		
	/// <summary>
	/// Writes num big-endian: 0x12345678 becomes 12 34 56 78 starting at startindex.
	/// </summary>
	private static void SHA1_storeBigEndianUint32(byte[] cbyte,int startindex,uint num){
		cbyte [0+startindex] = (byte) (num >> 24);
		cbyte [1+startindex] = (byte) (num >> 16);
		cbyte [2+startindex] = (byte) (num >>  8);
		cbyte [3+startindex] = (byte) (num >>  0);
	}

	private static void SHA1_process(){			//处理64byte 512bit 
		int index;
		uint A, B, C, D, E, temp;

		uint[] w = new uint[80]; 

		A = H0;
		B = H1;
		C = H2;
		D = H3;
		E = H4;

		// Packs the block's first 64 buffered bytes into sixteen big-endian words.
		for (index = 0; index < 16; index++) {
			w [index] =  (((uint) bytes [index * 4 + 0]) << 24)
				+ (((uint) bytes [index * 4 + 1]) << 16)
				+ (((uint) bytes [index * 4 + 2]) <<  8)
				+ (((uint) bytes [index * 4 + 3]) <<  0);
		}

		// Expands to 80 words with the one-bit rotation SHA-1 requires.
		for (; index < 80; index++) {
			w [index] = SHA1_lrot (w [index - 3] ^ w [index - 8] ^ w [index - 14] ^ w [index - 16], 1);
		}

		for (index = 0; index < 80; index++) {
			uint f, k;

			// Four rounds of 20 steps, each with its own constant and mixing function; B ^
			// 0xFFFFFFFF is the bitwise NOT of B.
			if (index < 20) {
				k = 0x5A827999;
				f = (B & C) | ((B ^ 0xFFFFFFFF) & D);
			}

			else if (index < 40) {
				k = 0x6ED9EBA1;
				f = B ^ C ^ D;
			} else if (index < 60) {
				k = 0x8F1BBCDC;
				f = (B & C) | (B & D) | (C & D);
			} else {
				k = 0xCA62C1D6;
				f = B ^ C ^ D;
			}

			// uint addition wraps modulo 2^32 in C#'s default unchecked context, which the
			// algorithm relies on.
			temp = SHA1_lrot (A, 5) + f + E + w [index] + k;
			E = D;
			D = C;
			C = SHA1_lrot (B, 30);
			B = A;
			A = temp;
		}

		H0 += A;
		H1 += B;
		H2 += C;
		H3 += D;
		H4 += E;

		unprocessedBytes = 0;
	}

	/// <summary>
	/// Tops up the current block and processes it whenever it reaches 64 bytes: with 60 pending and
	/// 10 added, 4 bytes complete a block and 6 start the next.
	/// </summary>
	private static void SHA1_addBytes(byte[] data,int num){			//添加数据
		size += (uint)num;		//总长增加
		int index = 0;
		while (num > 0) {
			int tlength = 64 - unprocessedBytes;
			int length = (num < tlength) ? num : tlength;
			for (int i = index; i < (length + index); i++) {
				bytes.Add (data [i]);
			}

			index += length;
			unprocessedBytes += length;
			num -= length;

			if (unprocessedBytes == 64) {		//累积到512bit,512bit = 64byte,处理
				SHA1_process ();
			}
		}
	}

	private static byte[] SHA1_getDigest(){			//对最后一段不足512bit字符串进行处理,再合并总和
		// The bit length as a 64-bit value split into halves: size 40 gives low 320 and high 0. It
		// is read before the padding below adds to size.
		uint totalBitsL = size << 3;
		uint totalBitsH = size >> 29;

		SHA1_addBytes (new byte[] { 0x80 }, 1);

		byte[] footer = new byte[64];

		// More than 56 pending bytes leave no room for the 8-byte length, so zeros finish this
		// block and the length goes in a fresh one.
		if (unprocessedBytes > 56) {
			SHA1_addBytes (footer, (64 - unprocessedBytes));
		}

		// Zeros up to byte 56, then the length: a 33-byte input has 34 pending after 0x80, so
		// startpos is 22 and the 30 bytes added make exactly 64.
		int startpos = (56 - unprocessedBytes);
		SHA1_storeBigEndianUint32 (footer, startpos, totalBitsH);
		SHA1_storeBigEndianUint32 (footer, startpos + 4, totalBitsL);

		SHA1_addBytes (footer, startpos + 8);

		byte[] retbyte = new byte[20];

		// The digest is the five state words, big-endian, 20 bytes in total.
		SHA1_storeBigEndianUint32 (retbyte, 0, H0);
		SHA1_storeBigEndianUint32 (retbyte, 4, H1);
		SHA1_storeBigEndianUint32 (retbyte, 8, H2);
		SHA1_storeBigEndianUint32 (retbyte, 12, H3);
		SHA1_storeBigEndianUint32 (retbyte, 16, H4);

		return retbyte;
	}
}
