/*
 * Builds the shop and the two reference screens from the marks table and StaticClass.daftaraksara.
 * Toko fills GUIToko's parallel arrays with six fixed goods followed by every mark, then makes one
 * list button per entry. Detail and Pepak lay out one button per letter and per mark, and a click
 * passes that button to the GUI script's Select methods. Cantol builds its drag tiles from the
 * same marks rows.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The shop and the two letter-reference screens.</summary>
public static partial class Scenes
{
	/// <summary>The marks a player buys in the shop: name, key, kind.</summary>
	static readonly string[,] marks = {
		{ "cakra", "]", "Depan" }, { "keret", "}", "Depan" }, { "pengkal", "-", "Depan" },
		{ "wulu", "i", "Vokal" }, { "suku", "u", "Vokal" }, { "taling", "[", "Vokal" }, { "tarung", "[ o", "Vokal" }, { "pepet", "e", "Vokal" },
		{ "cecak", "=", "Akhir" }, { "wignyan", "h", "Akhir" }, { "layar", "/", "Akhir" }, { "pangkon", "\\", "Pangkon" } };

	static void Toko()
	{
		MainCamera();
		GameObject canvas = Ui("Canvas", null);
		GUIToko toko = canvas.AddComponent<GUIToko>();
		// The labels that GUIToko's fields point at: name, description, price, count owned and
		// coins.
		toko.name = Label("nama", canvas.transform);
		toko.desc = Label("deskripsi", canvas.transform);
		toko.price = Label("harga", canvas.transform);
		toko.itemtotal = Label("jumlah", canvas.transform);
		toko.coinsowned = Label("koin", canvas.transform);
		toko.buttonbeli = Button("beli", canvas.transform, toko.Beli, "Beli");
		toko.buttonpakai = Button("pakai", canvas.transform, toko.PakaiSenjata, "Pakai");
		Button("kembali", canvas.transform, toko.KeMainMenu, "Kembali");

		var names = new System.Collections.Generic.List<string> { "maju", "mundur", "Keris", "Gada", "obor", "tali" };
		var texts = new System.Collections.Generic.List<string> { "Lari lebih cepat sebentar", "Mundur sebentar", "Senjata, kekuatan 1",
			"Senjata, kekuatan 3", "Untuk masuk Goa Lawa", "Untuk masuk Goa Ulo" };
		var prices = new System.Collections.Generic.List<int> { 2, 2, 4, 8, 3, 5 };
		var kinds = new System.Collections.Generic.List<GUIToko.JenisBarang> { GUIToko.JenisBarang.BIASA, GUIToko.JenisBarang.BIASA,
			GUIToko.JenisBarang.SENJATA, GUIToko.JenisBarang.SENJATA, GUIToko.JenisBarang.INFINITE, GUIToko.JenisBarang.INFINITE };
		// Each mark becomes a shop entry priced 1 and of kind INFINITE, so all five lists grow to
		// eighteen entries in the same order.
		for (int i = 0; i < marks.GetLength(0); i++)
		{
			names.Add(marks[i, 0]);
			texts.Add("Sandhangan " + marks[i, 1]);
			prices.Add(1);
			kinds.Add(GUIToko.JenisBarang.INFINITE);
		}
		toko.namabarang = names.ToArray();
		toko.deskripsi = texts.ToArray();
		// Prefs keys are the names with item in front: maju gives itemmaju, cakra gives itemcakra.
		toko.keyprefs = names.ConvertAll(s => "item" + s).ToArray();
		toko.harga = prices.ToArray();
		toko.jenisbarang = kinds.ToArray();

		GameObject list = Ui("daftar", canvas.transform);
		list.AddComponent<ScrollRect>();
		tes center = list.AddComponent<tes>();
		GameObject content = Ui("isi", list.transform);
		list.GetComponent<ScrollRect>().content = content.GetComponent<RectTransform>();
		toko.listgambar = content;
		for (int i = 0; i < names.Count; i++)
		{
			// index is copied per iteration, and tile is declared before its button exists. Each
			// listener therefore selects its own entry and centres the list on its own button.
			int index = i;
			GameObject tile = null;
			tile = Button(names[i], content.transform, () => { toko.SetBarang(index); center.CenterToItem(tile.GetComponent<RectTransform>()); }, names[i]);
			// Entries stack downwards, 100 units apart.
			tile.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -100 * i);
		}
	}

	static void Detail()
	{
		MainCamera();
		GameObject canvas = Ui("Canvas", null);
		GUIDetail gui = canvas.AddComponent<GUIDetail>();
		gui.hasil = Label("hasil", canvas.transform);
		gui.alfabet = Label("alfabet", canvas.transform);
		gui.sAksara = Ui("pilihan", canvas.transform);
		gui.sAksara.transform.localPosition = new Vector3(0, 3, 0);
		gui.sAksara.AddComponent<BoxCollider2D>();
		// The selection box starts on key a, with name ha and that letter's sound.
		Sound(gui.sAksara, Latin("a"));
		gui.sAksara.AddComponent<ButtonPepakDetail>();
		Label("aksara", gui.sAksara.transform, "a");
		Label("nama", Ui("papan", gui.sAksara.transform).transform, "ha");
		gui.sDepan = Ui("pilihdepan", canvas.transform);
		gui.sVokal = Ui("pilihvokal", canvas.transform);
		gui.sAkhir = Ui("pilihakhir", canvas.transform);
		gui.sPangkon = Ui("pilihpangkon", canvas.transform);
		for (int i = 0; i < StaticClass.daftaraksara.Length; i++)
		{
			string key = StaticClass.daftaraksara[i];
			GameObject kotak = null;
			kotak = Button(Latin(key), canvas.transform, () => gui.SelectAksara(kotak), key);
			// Letters run ten to a row, 1.5 apart, from x -7 and y 1 downwards.
			kotak.transform.localPosition = new Vector3(-7 + 1.5f * (i % 10), 1 - 1.5f * (i / 10), 0);
			Sound(kotak, Latin(key));
		}
		for (int i = 0; i < marks.GetLength(0); i++)
		{
			string kind = marks[i, 2];
			GameObject kotak = null;
			kotak = Button(marks[i, 0], canvas.transform, () =>
			{
				// The kind column picks the Select method. Pangkon, like any kind not matched
				// above, goes to SelectPangkon.
				if (kind == "Depan") gui.SelectDepan(kotak);
				else if (kind == "Vokal") gui.SelectVokal(kotak);
				else if (kind == "Akhir") gui.SelectAkhir(kotak);
				else gui.SelectPangkon(kotak);
			}, marks[i, 1]);
			// Marks sit in one row at y -3, 1.25 apart, so twelve of them reach x 6.75.
			kotak.transform.localPosition = new Vector3(-7 + 1.25f * i, -3, 0);
		}
	}

	static void Pepak()
	{
		MainCamera();
		GameObject canvas = Ui("Canvas", null);
		GUIAksara gui = Obj("GUIAksara", null, 0, 0, "GameManager").AddComponent<GUIAksara>();
		GameObject popup = Ui("popup", canvas.transform);
		Ui("latar", popup.transform).AddComponent<Image>();
		GameObject huruf = Ui("Huruf", popup.transform);
		huruf.AddComponent<AudioSource>();
		huruf.AddComponent<BoxCollider2D>();
		huruf.AddComponent<ButtonPepakDetail>();
		Label("jawa", huruf.transform);
		Label("latin", huruf.transform);
		Label("Pasangan", popup.transform);
		Label("ContohAksara", popup.transform);
		Label("ContohHuruf", popup.transform);
		Tile("tutup", popup.transform, 4, 3).AddComponent<ButtonOmong>();
		gui.popup = popup.AddComponent<PopUpAksara>();
		// contoh and latin are read at each letter's index, so each array needs at least as many
		// entries as daftaraksara.
		string[] contoh = { "ati", "nsi", "cri", "rj", "kyu", "ffu", "tli", "spi", "wni", "lr",
			"pri", "dd", "jj", "yuyu", "vt", "mt", "gul", "btu", "pqi", "zji" };
		string[] latin = { "hati", "nasi", "cari", "raja", "kayu", "dadu", "tali", "sapi", "wani", "lara",
			"pari", "dhadha", "jaja", "yuyu", "nyata", "mata", "gula", "batu", "pathi", "ngaji" };
		for (int i = 0; i < StaticClass.daftaraksara.Length; i++)
		{
			string key = StaticClass.daftaraksara[i];
			GameObject kotak = null;
			kotak = Button(Latin(key), canvas.transform, () => gui.SelectAksara(kotak));
			// Rows of ten: 1.5 apart across and 2 apart down, starting at y 2.
			kotak.transform.localPosition = new Vector3(-7 + 1.5f * (i % 10), 2 - 2 * (i / 10), 0);
			Label("aksara", kotak.transform, key);
			Label("pasangan", kotak.transform, key.ToUpper());
			Label("contoh", kotak.transform, contoh[i]);
			Label("contohhuruf", kotak.transform, latin[i]);
			Sound(kotak, Latin(key));
		}
	}
}
