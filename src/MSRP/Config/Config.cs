namespace IXVOTEC.MSRP.Config
{
}
