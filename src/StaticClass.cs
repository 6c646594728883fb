using UnityEngine;

/// <summary>
/// untuk ngeset nilai bgm
/// </summary>
public class StaticClass
{
    /// <summary>
    /// kunci2 gmabar yang di kumpulin
    /// </summary>
    static Kunci[] kunciglobal;

    /// <summary>
    /// jumlah coin yang di kumpulkan
    /// </summary>
    static int coincollected;

    /// <summary>
    /// buat cek jumlah soal
    /// </summary>
    static int jumlahsoalglobal;

    /// <summary>
    /// level yang sedang di main
    /// </summary>
    static int currentlevel;

    /// <summary>
    /// goa yang sedang di main
    /// </summary>
    static int currentgoa;

    /// <summary>
    /// scene sekarang yang di play
    /// </summary>
    static string currentscene;

    /// <summary>
    /// kunci font 20 aksara: ha na ca ra ka da ta sa wa la pa dha ja ya nya ma ga ba tha nga
    /// </summary>
    public static string[] daftaraksara = { "a", "n", "c", "r", "k", "f", "t", "s", "w", "l", "p", "d", "j", "y", "v", "m", "g", "b", "q", "z" };


    /// <summary>
    /// Static, so kept for the whole session across scenes; sound starts at 1, bgm at 0 until set.
    /// </summary>
    public static float bgm;
    public static float sound = 1;


    /// <summary>
    /// Manual resize background image
    /// </summary>
    /// <param name="theSprite"></param>
    /// <param name="theCamera"></param>
    /// <param name="fitToScreenWidth"></param>
    /// <param name="fitToScreenHeight"></param>
    public static void ResizeSpriteToScreen(GameObject theSprite, Camera theCamera, int fitToScreenWidth, int fitToScreenHeight)
    {
        SpriteRenderer sr = theSprite.GetComponent<SpriteRenderer>();

        // Reset to 1 so an axis that is not fitted ends at 1 rather than its old scale.
        theSprite.transform.localScale = new Vector3(1, 1, 1);
        float width = sr.sprite.bounds.size.x;
        float height = sr.sprite.bounds.size.y;

        // Visible world height is twice orthographicSize; width follows the screen aspect. E.g.
        // size 5 on 1920x1080 gives height 10, width about 17.78.
        float worldScreenHeight = theCamera.orthographicSize * 2;
        float worldScreenWidth = worldScreenHeight/Screen.height*Screen.width ;

        // The fit value is a divisor: 1 fills the axis, 2 covers half, 0 leaves it at 1. E.g.
        // width 17.78, sprite 4 units wide, value 1 gives scale about 4.44.
        if (fitToScreenWidth != 0)
        {
            theSprite.transform.localScale = new Vector3(worldScreenWidth / width / fitToScreenWidth, theSprite.transform.localScale.y, 1);
        }
        if (fitToScreenHeight != 0)
        {
            theSprite.transform.localScale = new Vector3(theSprite.transform.localScale.x, worldScreenHeight / height / fitToScreenHeight, 1);
        }
    }

    /// <summary>
    /// Set GAMBAR kunci
    /// </summary>
    /// <param name="kunci">masukin deh array 7 gambar</param>
    public static void SetKunci(Kunci[] kunci)
    {
        // Stores the caller's array reference; Length throws if kunci is null.
        kunciglobal = kunci;
        Debug.Log("success setkunci : " + kunciglobal.Length);
    }

    /// <summary>
    /// Ngedapetin kunci
    /// </summary>
    /// <returns>ngedapetin kunci</returns>
    public static Kunci[] GetKunci()
    {
        return kunciglobal;
    }

    /// <summary>
    /// set jumlah soal
    /// </summary>
    /// <param name="jumlahsoal"></param>
    public static void SetJumlahSoal(int jumlahsoal)
    {
        jumlahsoalglobal = jumlahsoal;
    }

    /// <summary>
    /// manggil jumlah soal
    /// </summary>
    /// <returns></returns>
    public static int GetJumlahSoal()
    {
        return jumlahsoalglobal;
    }
    
    /// <summary>
    /// Mulai New Game dari Level 1
    /// Ngeset coincollected dan jumlahsoalglobal ke zero
    /// </summary>
    public static void SetNewGame()
    {
        // Level, goa and scene are left as they were.
        coincollected = 0;
        jumlahsoalglobal = 0;
    }

    /// <summary>
    /// Game baru, goa dan level dibaca dari nama scene
    /// </summary>
    public static void InitiateStatic()
    {
        SetNewGame();
        string scene = Application.loadedLevelName;
        // The cave is the digit after "level" and the level is all after the '_', for example
        // level2_3 gives cave 2, level 3 and level1_10 gives cave 1, level 10.
        SetCurrentLevel(int.Parse(scene.Substring(scene.IndexOf('_') + 1)));
        SetCurrentGoa(scene[scene.IndexOf('_') - 1] - '0');
    }

    /// <summary>
    /// Coin berubah
    /// </summary>
    public static void CoinPlusPlus()
    {
        coincollected++;
    }

    /// <summary>
    /// Dapetin jumlah coin
    /// </summary>
    /// <returns></returns>
    public static int GetJumlahCoin()
    {
        return coincollected;
    }

    /// <summary>
    /// Set jumlah coin
    /// </summary>
    /// <param name="coin"></param>
    public static void SetJumlahCoin(int coin)
    {
        coincollected = coin;
    }

    /// <summary>
    /// Set Goa berdasarkan jenisnya
    /// </summary>
    /// <param name="idgoa"> 
    /// 0 = Batu
    /// 1 = Monster
    /// 2 = Ular
    /// 3 = Trace
    /// 4 = Sandhangan 
    ///</param>
    public static void SetCurrentGoa(int idgoa)
    {
        currentgoa = idgoa;
    }

    /// <summary>
    /// Player sedang di game yg mana
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentGoa()
    {
        return currentgoa;
    }

    /// <summary>
    /// Set scene yg sedang di jalanin
    /// </summary>
    /// <param name="namascene"></param>
    public static void SetCurrentScene(string namascene)
    {
        currentscene = namascene;
    }

    /// <summary>
    /// Player sedang di scene apa
    /// di goa apa
    /// </summary>
    /// <returns></returns>
    public static string GetCurrentScene()
    {
        return currentscene;
    }

    /// <summary>
    /// Ngeset level ke nomor brp skrg
    /// </summary>
    /// <param name="level"></param>
    public static void SetCurrentLevel(int level)
    {
        currentlevel = level;
    }

    /// <summary>
    /// Dapetin Level Sekarang
    /// </summary>
    /// <returns></returns>
    public static int GetCurrentLevel()
    {
        return currentlevel;
    }

    /// <summary>
    /// Ngerubah kalimat ke aksara Jawa
    /// </summary>
    /// <param name="aksara"></param>
    /// <param name="depan"></param>
    /// <param name="vokal"></param>
    /// <param name="akhir"></param>
    /// <param name="pangkon"></param>
    /// <returns></returns>
    public static string Transcript(string aksara, string depan, string vokal, string akhir, string pangkon)
    {
        // Builds a Latin syllable from key characters in a fixed order: base letter, front mark,
        // vowel, final, pangkon. An empty string means the mark is absent; null compares unequal
        // to string.Empty and counts as present.
        string hasil = aksara;
        //aksara di cek 
        if (aksara == "a")
        {
            // Only these six keys are remapped; any other key passes through unchanged as the
            // consonant.
            hasil = "h";
        }
        else if (aksara == "f")
        {
            hasil = "d";
        }
        else if (aksara == "d")
        {
            hasil = "dh";
        }
        else if (aksara == "v")
        {
            hasil = "ny";
        }
        else if (aksara == "q")
        {
            hasil = "th";
        }
        else if (aksara == "z")
        {
            hasil = "ng";
        }

        //di simpen di hasil
        hasil += "a";

        //depan di cek
        if (depan != string.Empty)
        {
            Debug.Log("befo : " + hasil);
            
            //buat trap di hapus a nya
            hasil = hasil.Remove(hasil.Length - 1);
            Debug.Log("depan : " + hasil);
            // Drops the inherent a and appends the front syllable, e.g. "k" with "]" gives "kra";
            // an unlisted front key leaves the consonant with no vowel.
            if (depan == "]")
            {
                hasil += "ra";
            }
            else if (depan == "}")
            {
                hasil += "re";
            }
            else if (depan == "-")
            {
                hasil += "ya";
            }
        }

        //vokal di cek
        if (vokal != string.Empty)
        {
            // Replaces the last vowel, e.g. "k" with "[" gives "ké", and "k" with "-" and "["
            // gives "kyé"; an unlisted vowel key is appended as it is.
            hasil = hasil.Remove(hasil.Length - 1);
            if (vokal == "[")
            {
                hasil += "é";
            }
            else if (vokal == "[ o")
            {
                hasil += "o";
            }
            else
            {
                hasil += vokal;
            }
        }

        //akhir di cek
        if (akhir != string.Empty)
        {
            // Final marks go after the vowel, e.g. "k" with "=" gives "kang".
            if (akhir == "=")
            {
                hasil += "ng";
            }
            else if (akhir == "h")
            {
                hasil += "h";
            }
            else if (akhir == "/")
            {
                hasil += "r";
            }
        }

        //pangkon di cek
        if (pangkon != string.Empty)
        {
            // Removes the last character, normally the vowel, so "k" gives "k"; after a final mark
            // it removes that instead, so "kang" becomes "kan".
            hasil = hasil.Remove(hasil.Length - 1);
        }

        return hasil;
    }
}
