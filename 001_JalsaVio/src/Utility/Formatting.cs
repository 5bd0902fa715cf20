namespace JalsaVio.Utility.Formatting
{
}
