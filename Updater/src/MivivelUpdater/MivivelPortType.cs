namespace Updater.MivivelUpdater {
    using Updater = global::Updater;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:Mivivel", ConfigurationName="MivivelUpdater.MivivelPortType")]
    public interface MivivelPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getPerson", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getKundeResponse getKunde(getKundeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getClient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getClientResponse getClient(getClientRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getProducts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getProductsResponse getProducts(getProductsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getDownloadsByProductId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getDownloadsByProductIdResponse getDownloadsByProductId(getDownloadsByProductIdRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getNews", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getNewsResponse getNews(getNewsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getCounter", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getCounterResponse getCounter(getCounterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getCounter", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        incCounterResponse incCounter(incCounterRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#getErrorText", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        getErrorTextResponse getErrorText(getErrorTextRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="Mivivel#sendMail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, SupportFaults=true, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.Produkt))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Updater.MivivelUpdater.News))]
        sendMailResponse sendMail(sendMailRequest request);
    }
}
