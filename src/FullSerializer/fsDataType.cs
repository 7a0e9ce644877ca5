using System;

namespace FullSerializer {
    // Enumerates the different types of fsData.
    public enum fsDataType {
        /// <summary>
        /// Whole numbers and fractional numbers are kept apart as Int64 and Double.
        /// </summary>
        Array,
        Object,
        Double,
        Int64,
        Boolean,
        String,
        Null
    }
}
