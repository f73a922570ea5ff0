namespace Basic
{
    // Parameter types that only DllImport declarations of XNetSDK and XPlaySDK name; no code here
    // calls those functions, so the types carry no members.
    public struct SXPLSDKVersion
    {
    }

    public struct SXSDKQueryRecordReq
    {
    }

    public struct SXSDKSearchByTimeReq
    {
    }

    public struct SXSDKSearchByTimeRes
    {
    }

    public struct SXSDKSearchCalendarReq
    {
    }

    public struct SXSDKSearchCalendarRes
    {
    }

    public struct SXMediaFaceImageReq
    {
    }

    public struct SXCloudUpgradeVersion
    {
    }

    public struct XSDK_StorageDeviceControl
    {
    }

    public struct XSDK_LatticeInfo
    {
    }

    public struct XPlayRECT
    {
    }
}
