// Stand-in for the motion-blur camera effect, not its code: nothing is rendered here, so the
// component that NitroController looks up on the main camera is bare.
using UnityEngine;

public class MotionBlur : MonoBehaviour { }
