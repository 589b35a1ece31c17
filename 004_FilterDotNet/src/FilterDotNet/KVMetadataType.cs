/*
 * Gives each metadata value type a fixed integer, from Unknown at zero to Double at eleven.
 */
namespace Lorrono.API.Filter
{
    // The metadata types.
    enum KVMetadataType
    {
        KVMetadata_Unknown = 0,
        KVMetadata_Bool = 1,
        KVMetadata_Binary = 2,
        KVMetadata_Int4 = 3,
        KVMetadata_UInt4 = 4,
        KVMetadata_Int8 = 5,
        KVMetadata_UInt8 = 6,
        KVMetadata_String = 7,
        KVMetadata_Unicode = 8,
        KVMetadata_DateTime = 9,
        KVMetadata_Float = 10,
        KVMetadata_Double = 11,
        /// <summary>
        /// Last sits after Double and marks the end of the range.
        /// </summary>
        KVMetadata_Last = 12
    }
}
