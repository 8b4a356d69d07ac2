namespace SYDAFEN.Common.UI.Forms.Command
{
    /// <summary>
    /// The key chosen on the command pop-up. The pop-up returns only None, B0 to B9, Bdot, Bdash
    /// and F2 to F12; the other names are what each view calls the key that its controller labels for
    /// that command, so they share the key's value.
    /// </summary>
    public enum CommandAction
    {
        None,

        B0,
        B1,
        B2,
        B3,
        B4,
        B5,
        B6,
        B7,
        B8,
        B9,
        Bdot,
        Bdash,

        F2,
        F3,
        F4,
        F5,
        F6,
        F8,
        F9,
        F10,
        F11,
        F12,

        // 0: canned notes on the tree screens.
        CannedNotes = B0,
        Notes = B0,
        Note = B0,
        f1 = B0,

        // 1: insert a tree; "Navigation" back to site navigation on the plot screens.
        InsertTree = B1,
        TreeInsert = B1,
        AddTree = B1,
        AddRecordAfterCurrent = B1,
        Prev = B1,
        Accept = B1,
        Navigate = B1,
        ESC = B1,
        Exit = B1,
        Save = B1,
        State = B1,
        f11 = B1,

        // 2: delete a tree; edit the IPC plot.
        Delete = B2,
        DeleteTree = B2,
        TreeDelete = B2,
        DeleteCurrentRecord = B2,
        Ipc = B2,
        EDIT_IPC_PLOT = B2,
        f12 = B2,

        // 3: the tools window; edit the north plot.
        Tools = B3,
        ShowToolWindow = B3,
        Bitmaps = B3,
        Insert = B3,
        N = B3,
        EDIT_N_PLOT = B3,

        // 4: leading species; edit the east plot; access point GPS.
        LeadingSpecies = B4,
        SelectLeadingSpecies = B4,
        ShowLeadingSpecies = B4,
        FindTree = B4,
        f8 = B4,
        E = B4,
        EDIT_E_PLOT = B4,
        AccessPointGps = B4,
        GpsAddIpc = B4,

        // 5: stem map; edit the south plot; post IPC GPS.
        StemMap = B5,
        SiteTreeList = B5,
        S = B5,
        EDIT_S_PLOT = B5,
        IpcPostGps = B5,
        GpsImportIpc = B5,

        // 6: notes of the tree; edit the west plot; tie point GPS.
        CommentList = B6,
        EditNotes = B6,
        Detail = B6,
        W = B6,
        EDIT_W_PLOT = B6,
        TiePointGps = B6,
        GpsAddTiePoint = B6,

        // 7: in/out calculation; the header.
        InOutCalc = B7,
        InOutCalculation = B7,
        MeasureInOut = B7,
        ShowInOut = B7,
        ViewVriHeader = B7,
        Validation = B7,

        // 8: the georeference PDF.
        ShowGeorefPdf = B8,
        HelpGeoRef = B8,

        // 9: missed re-measure trees; photos.
        FindMissedReMeasureTree = B9,
        MissedReMeasureTrees = B9,
        Photos = B9,

        // Dot: access notes.
        ViewAccessNotes = Bdot,
        AccessNotes = Bdot,

        // Function keys under the names the tree screens give them.
        Add = F2,
        NullValue = F2,
        Unmarked = F2,
        ShowForestland = F2,
        f2 = F2,

        Copy = F3,
        OtherDataExists = F3,
        Shortleaf = F3,
        ShowHelp = F3,
        f3 = F3,

        Next = F4,
        Cancel = F4,
        PlotMeasurementList = F4,
        HasAuxiliaryPlots = F4,
        Cluster = F4,
        ShowComments = F4,
        QAMsg = F4,
        f4 = F4,

        DetailsList = F5,
        OrganonAllowed = F5,
        Dead = F5,
        ShowDetails = F5,
        f5 = F5,

        JumpToTree = F6,
        MapReference = F6,
        ShowPlot = F6,

        NextMeasurement = F8,
        f16 = F8,

        PriorMeasurement = F9,
        NullValue2 = F9,
        f9 = F9,

        TreesPerAcre = F11,

        RefreshScreen = F12,
        Tally = F12,
        CalCulator = F12,
        UnmeasurableTreeData = F12,
        TreeDescription = F12,
        f13 = F12
    }
}
