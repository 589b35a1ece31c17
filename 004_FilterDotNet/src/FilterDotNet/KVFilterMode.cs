using System;
namespace Lorrono.API.Filter
{
    /// <summary>
    /// Enumerates the modes of operation of the filter engine.
    /// </summary>
    enum KVFilterMode
    {
        /// <summary>
        /// Unknown mode of operation.
        /// </summary>
        UNKNOWN = 0,

        /// <summary>
        /// Filter engine is running in file mode.
        /// 
        /// In this mode, input and output are to/from files.  If historical and other
        /// metadata are extracted, they are copied either to a set of files, or to a
        /// set of callbacks provided in the interface KVFilterInterface, depending on
        /// the KVFilterOptions::IOMode.
        /// </summary>
        FILE,

        /// <summary>
        /// Filter engine is running in stream mode.
        /// 
        /// In this mode, the input and output are raw streams of data that are copied
        /// directly to/from callbacks provided in the interface KVFilterInterface.
        /// Historical and other metadata are also copied to/from callbacks provided
        /// in the KVFilterInterface.
        /// </summary>
        STREAM
    };

    // Copied from kv_metaname.h
    internal struct KVMetaNameRec_string
    {
        internal KVMetaNameType type;
        internal string sname;
    }

    struct KVMetaNameRec_int_64
    {
        internal Int64 type;
        internal Int64 iname;
    }

    struct KVMetaNameRec_int_32
    {
        internal int type;
        internal int iname;
    }
}
