/*
 * Holds one water stream's flow, temperature, pressure, pH, fouling, SDI, name and ion values;
 * being a struct, a copy duplicates the fields but shares the ion array.
 */
namespace WinflowsCalcDLL.Utility
{
    struct StreamType
    {
        public float floatFlow;
        public float floatTemperature;
        public float floatPressure;
        public float floatPH;
        public float floatFouling;
        public float floatSDI;
        public double[] floatIons;
        public string strName;

        public StreamType(int ions)
        {
            floatFlow = 0; floatTemperature = 0; floatPressure = 0; floatPH = 0; floatFouling = 0; floatSDI = 0;
            // Sized 23, the same count as the labels GetChineseIonNames returns.
            floatIons = new double[23];
            strName = string.Empty;
        }
    }
}
