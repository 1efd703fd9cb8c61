/*
 * One recycled row of a LoopScrollView.
 */
using UnityEngine;

public class UIItem : MonoBehaviour
{
}
