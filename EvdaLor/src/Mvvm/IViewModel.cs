namespace EvdaLor.Mvvm
{
}
