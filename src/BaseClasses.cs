/*
 * Defines a five-value field input-type enum and a parameterless void callback delegate.
 */
using System;

namespace IXVOTEC.MSRP.MapLayerManagerLib
{
    public enum EnumFieldInputType
    {
        Double = 0,
        Int = 1,
        Date = 2,
        String = 3,
        Other = 4,
    }

    public delegate void MapUpdatedAndSavedDelegate();
}
