/*
 * Serializable pairing of a word with its syllable strings.
 */
using UnityEngine;
using System;

[Serializable()]
public class Kunci {
	public string kata;
	public String[] sukukata;
}
