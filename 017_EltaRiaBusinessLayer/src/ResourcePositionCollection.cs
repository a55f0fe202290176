namespace EltaRia.BusinessLayer
{
}
