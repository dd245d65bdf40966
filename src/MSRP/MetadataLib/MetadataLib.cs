namespace IXVOTEC.MSRP.MetadataLib
{
}
