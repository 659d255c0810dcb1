/*
 * Global drawing scale and unit, held in static fields shared by the whole program, with helpers
 * that turn them into multiplying factors.
 */
namespace ObteRo.Geometry
{
	public class Scale
    {
        public static double Value = 500;
        public static Units Unit = Units.m;
		/// <summary>
		/// Maps the current unit to a factor. For example mm gives 1, cm 0.1, m 0.001 and km
		/// 0.000001. Any unit without a case keeps the starting value of 1.
		/// </summary>
		public static double Get1mmUnitFactor()
		{
			double result = 1;
			switch (Scale.Unit)
            {
                case Units.mm:
                    result = 1;
                break;
                case Units.cm:
                    result = 0.1;
                break;
                case Units.dm:
                    result = 0.01;
                break;
                case Units.m:
                    result = 0.001;
                break;
                case Units.hm:
                    result = 0.00001;
                break;
                case Units.km:
                    result = 0.000001;
                break;
            } 
			return result;
		}

		/// <summary>
		/// With the defaults, 0.001 × 500 × 0.01 gives 0.005. Changing Value or Unit anywhere
		/// changes every later result.
		/// </summary>
		public static double Get1mmScaleFactor()
		{
			double value = Scale.Get1mmUnitFactor();
			return value * Scale.Value * 0.01;
		}
    }
}
