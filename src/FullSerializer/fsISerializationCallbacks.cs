using System;

namespace FullSerializer {
    /// <summary>
    /// Allows an object to be notified about serialization callbacks. During
    /// serialization and deserialize, these methods are called when appropriate.
    /// </summary>
    public interface fsISerializationCallbacks {
        void OnBeforeSerialize(Type storageType);
        /// <summary>
        /// data is passed by ref, so an implementation can replace the serialized output.
        /// </summary>
        void OnAfterSerialize(Type storageType, ref fsData data);

        /// <summary>
        /// data is passed by ref, so an implementation can replace the input before it is read.
        /// </summary>
        void OnBeforeDeserialize(Type storageType, ref fsData data);
        void OnAfterDeserialize(Type storageType);
    }
}
