namespace Lorrono.API.Filter
{
    enum KVSubFileChecksumType
    {
        /**
         * No checksum will be performed.
         */
        KVSubFileChecksumType_None,

        /**
         * CRC32 checksum will be computed and the result is available as metadata on the subfile (see the KVMetaName "KVMetaNameGroup_File", "KVMetaNameItem_Checksum")
         */
        KVSubFileChecksumType_CRC32
    }
}
