/*
 * A loop made of a type code plus member objects, as held by a hatch, and a name-value parameter
 * with static lookup by name over a list.
 */
using System.Collections.Generic;

namespace ObteRo.Geometry.Objects
{
    public class cLoop
    {
        public int Type;

        public List<cObject> Objects;

        /// <summary>
        /// This form starts with an empty list, while the two-argument form keeps the caller's list
        /// itself, so later changes to that list show here.
        /// </summary>
        public cLoop()
        {
            this.Objects = new List<cObject>();
        }

		public cLoop(int type, List<cObject> objects)
        {
            this.Type = type;
            this.Objects = objects;
        }	
	}

    public class cParameter
    {
        public string Name;
        public object Value;

        public cParameter()
        {
        }

        public cParameter(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Scans in order and returns the value of the first parameter whose name matches exactly,
        /// case-sensitive. It returns null for a null list, for no match, or for a match whose
        /// value is null, so callers cannot tell these cases apart.
        /// </summary>
        public static object GetParameter(List<cParameter> parameters, string name)
        {
            if(parameters != null)
            {
                foreach (cParameter parameter in parameters)
                {
                    if (parameter.Name == name)
                    {
                        return parameter.Value;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup and same results as GetParameter.
        /// </summary>
        public static object GetParameterValue(List<cParameter> parameters, string name)
        {
            if (parameters != null)
            {
                foreach (cParameter parameter in parameters)
                    if (parameter.Name == name)
                        return parameter.Value;
            }
            return null;
        }
    }
}
