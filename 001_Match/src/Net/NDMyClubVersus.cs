namespace Net
{
}
