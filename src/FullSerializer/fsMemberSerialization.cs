namespace FullSerializer {
    /// <summary>
    /// Type of serialization that should be used for a field.
    /// </summary>
    public enum fsMemberSerialization {
        /// <summary>
        /// Use the opt-in serialization. Only members that are explicitly marked are serialized.
        /// </summary>
        OptIn,

        /// <summary>
        /// Use the opt-out serialization. For fields, this implies making every field serializable.
        /// </summary>
        OptOut,

        /// <summary>
        /// Use the default serialization behavior. For fields, this usually implies making both
        /// public and private fields serializable.
        /// </summary>
        Default
    }
}
