namespace QUALARO.Globals.SAP.Enumerations
{
    //B1 Partner Object Code List
    public enum PartnerObjType
    {

        ProcessForceQualityControlTest = 1999999991, //Vendor Process Force quality control test 
        VariatecProjectMasterData = 9000, //Projekt Stammdaten
        AutomotivePartnerOrder = 9052, //Automotive Partner Order
        AutomotivePartnerGoodsReceipt = 9053, //Automotive Partner Goods Receipt
        OscSmartIntegrationGmbhPledges = 9054, //Osc Smart Integration GmbH Pledges (Pfandzettel)
        MtfCpmVertrag = 9055, //MTF CPM Vertrag
        SmsPpsBillOfMaterial = 66, //Bill of Material
        SmsPpsProductionOrder = 202, //Production Order
        OscLongTermSupplierDeclaration = 9056,
        QualaroDebugType = 9999
    }
}
