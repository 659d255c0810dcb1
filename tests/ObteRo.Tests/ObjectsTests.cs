/*
 * Tests the Scale factors that follow the static Scale.Unit, the growth of cBoundryBox by merging,
 * and the lookup of cParameter values by name.
 */
using System.Collections.Generic;
using ObteRo.Geometry;
using ObteRo.Geometry.Objects;
using Xunit;
using static ObteRo.Tests.Draw;

namespace ObteRo.Tests
{
    public class ScaleTests
    {
        [Fact]
        public void FactorsFollowTheUnit()
        {
            Assert.Equal(0.005, Scale.Get1mmScaleFactor(), 12);
            // Scale.Unit is static and shared, so the finally block puts back Units.m even when an
            // assert fails. Otherwise later tests would run in the wrong unit.
            try
            {
                Scale.Unit = Units.km;
                // These are 1 mm written in the unit: 1 mm is 0.000001 km and 0.00001 hm.
                Assert.Equal(0.000001, Scale.Get1mmUnitFactor(), 12);
                Scale.Unit = Units.hm;
                Assert.Equal(0.00001, Scale.Get1mmUnitFactor(), 12);
            }
            finally
            {
                Scale.Unit = Units.m;
            }
        }
    }

    public class ObjectsTests
    {
        [Fact]
        public void BoxesMergeIntoTheFirstAndSkipANullOne()
        {
            var box = cBoundryBox.GetFromRect(0, 0, 2, 2);
            Near(0, 0, box.Min);
            Near(2, 2, box.Max);

            // GetMax grows the first box in place and returns that same object: (0,0)-(2,2) merged
            // with (-1,1)-(1,5) becomes (-1,0)-(2,5). A null on either side returns the other box
            // unchanged.
            var merged = cBoundryBox.GetMax(box, cBoundryBox.GetFromRect(-1, 1, 1, 5));
            Assert.Same(box, merged);
            Near(-1, 0, merged.Min);
            Near(2, 5, merged.Max);

            Assert.Same(box, cBoundryBox.GetMax(null, box));
            Assert.Same(box, cBoundryBox.GetMax(box, null));
        }

        [Fact]
        public void ParametersAreFoundByExactName()
        {
            // The list holds two "width" entries and one "Width". The lookups must be
            // case-sensitive and return the first match, so 2.0 comes back rather than 4.0. An
            // unknown name or a null list gives null.
            var parameters = new List<cParameter> { new cParameter("width", 2.0), new cParameter("Width", 3.0), new cParameter("width", 4.0) };

            Assert.Equal(2.0, cParameter.GetParameter(parameters, "width"));
            Assert.Null(cParameter.GetParameter(parameters, "height"));
            Assert.Null(cParameter.GetParameter(null, "width"));
            Assert.Equal(3.0, cParameter.GetParameterValue(parameters, "Width"));
            Assert.Null(cParameter.GetParameterValue(parameters, "height"));
            Assert.Null(cParameter.GetParameterValue(null, "width"));
        }
    }
}
