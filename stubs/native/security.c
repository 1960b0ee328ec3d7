/*
 * A stand-in for SECURITY.DLL, the driver of a hardware dongle. Only utDLLGetDongleSerialNumber
 * is called. No dongle is present on this machine, so it reports none: -1, the value the
 * program's keyNumber holds when no serial number has been read. It grants nothing.
 */
int utDLLGetDongleSerialNumber(void)
{
    return -1;
}
