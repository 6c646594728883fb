/*
 * Component that only stores an index and a TraceControl reference.
 */
using UnityEngine;

public class TraceAgent : MonoBehaviour {

    public int indeks;
    public TraceControl tc;

}
