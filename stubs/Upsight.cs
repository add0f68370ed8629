// Stand-in for the Upsight ads SDK's manager component (named only: nothing calls it).
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour { }
