// Stand-in for Energy Bar Toolkit's EnergyBar (not the real plug-in): the bar's value, drawn by nothing here.
using UnityEngine;

namespace EnergyBarToolkit
{
    public class EnergyBar : MonoBehaviour
    {
        public int valueCurrent;
    }
}
