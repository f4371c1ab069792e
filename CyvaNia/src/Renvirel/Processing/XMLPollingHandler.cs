using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Renvirel.Document;

namespace Renvirel.Processing
{
    static class XMLPollingHandler
    {
        static XmlDocument xDoc;

        static XMLPollingHandler()
        {
            xDoc = new XmlDocument();
            xDoc.InnerXml = @"<?xml version=""1.0"" encoding=""utf-8""?>"
                                +"<order type=\"POD\">"
	                            +"<user>"
		                        +"<login/>"
	                            +"</user>"
	                            +"<document>"
		                        +"<main_document ref=\"\" />"
	                            +"</document>"
	                            +"<service_profile service=\"\">"
		                        +"<option name=\"envelop_type\" />"
		                        +"<option name=\"print_mode\" />"
		                        +"<option name=\"print_color\" />"
		                        +"<option name=\"paper_weight\" />"
		                        +"<option name=\"mail_type\" />"
		                        +"<option name=\"archive_duration\" />"
		                        +"<option name=\"archive_type\" />"
	                            +"</service_profile>"
	                            +"<order_parameters>"
		                        +"<post_date />"
		                        +"<order_name />"
		                        +"<use_pod_configuration />"
	                            +"</order_parameters>"
	                            +"<content_parameters>"
		                        +"<option name=\"affix_main_address\" />"
		                        +"<option name=\"affix_return_address\" />"
	                            +"</content_parameters>"
	                            +"<return_sender>"
		                        +"<return />"
		                        +"<sender />"
	                            +"</return_sender>"
	                            +"<addresses type=\"\"></addresses>"
                           +"</order>" ;
        }

        public static void SetXMLCommonPart(string documentName, string companyId, string userId, string service,
                                            string envelopType, string printMode, string printColor, string papperWeight,
                                            string mailType, string archiveDuration, string archiveType, string postDate,
                                            string orderName, string usePodConfiguration, string affixMainAddress,
                                            string affixReturnAddress, List<string> addressLines_return, List<string> addressLines_sender)
        {

            XmlNode root = xDoc.DocumentElement;

            XmlNode node = root.SelectSingleNode("/order/user/login");
            node.InnerText = companyId + ":" + userId;

            node = root.SelectSingleNode("/order/document/main_document");
            node.Attributes["ref"].Value = documentName;

            node = root.SelectSingleNode("/order/service_profile");
            node.Attributes["service"].Value = service;

            foreach(XmlNode item in root.SelectNodes("/order/service_profile/option"))
            {
                if (item.Attributes["name"].Value == "envelop_type")
                    item.InnerText = envelopType;
                if (item.Attributes["name"].Value == "print_mode")
                    item.InnerText = printMode;
                if (item.Attributes["name"].Value == "print_color")
                    item.InnerText = printColor;
                if (item.Attributes["name"].Value == "paper_weight")
                    item.InnerText = papperWeight;
                if (item.Attributes["name"].Value == "mail_type")
                    item.InnerText = mailType;
                if (item.Attributes["name"].Value == "archive_duration")
                    item.InnerText = archiveDuration;
                if (item.Attributes["name"].Value == "archive_type")
                    item.InnerText = archiveType;
            }


            node = root.SelectSingleNode("/order/order_parameters/post_date");
            node.InnerText = postDate;

            node = root.SelectSingleNode("/order/order_parameters/order_name");
            node.InnerText = orderName;

            node = root.SelectSingleNode("/order/order_parameters/use_pod_configuration");
            node.InnerText = usePodConfiguration;

            foreach (XmlNode item in root.SelectNodes("/order/content_parameters/option"))
            {
                if (item.Attributes["name"].Value == "affix_main_address")
                    item.InnerText = affixMainAddress;
                if (item.Attributes["name"].Value == "affix_return_address")
                    item.InnerText = affixReturnAddress;
            }

            node = root.SelectSingleNode("/order/return_sender/return");
            int i = 1;
            foreach (string line in addressLines_return)
            {
                if (i > 5)
                    throw new DocumentException("The address lines count are greater then 5 (return address).");

                node.AppendChild(xDoc.CreateNode(XmlNodeType.Element, "address_line", ""));
                node.LastChild.Attributes.Append(xDoc.CreateAttribute("name"));
                node.LastChild.Attributes["name"].Value = "ADDRESSLINE" + i.ToString();
                node.LastChild.InnerText = line;
                i++;
            }

            node = root.SelectSingleNode("/order/return_sender/sender");
           
            i = 1;
            foreach (string line in addressLines_sender)
            {
                if (i > 5)
                    throw new DocumentException("The address lines count are greater then 5  (sender address).");

                node.AppendChild(xDoc.CreateNode(XmlNodeType.Element, "address_line", ""));
                node.LastChild.Attributes.Append(xDoc.CreateAttribute("name"));
                node.LastChild.Attributes["name"].Value = "ADDRESSLINE" + i.ToString();
                node.LastChild.InnerText = line;
                i++;
            }
        }

        static void SetAddressType(string addressType)
        {
            if (addressType != "unique" && addressType != "extern")
                throw new DocumentException("The type attribute value of addresses tag must be equivalent 'unique' or 'extern' string. The invalid parameter value is: '" + 
                    addressType + "'.");

            XmlNode root = xDoc.DocumentElement;
            XmlNode node = root.SelectSingleNode("/order/addresses");
            node.Attributes["type"].Value = addressType;
        }

        public static void SetXMLAddressesPartToUnique()
        {
            SetAddressType("unique");
        }

        public static void SetXMLAddressesPartToExternal(List<Consignment> consignments)
        {
            SetAddressType("extern");

            XmlNode root = xDoc.DocumentElement;
            XmlNode node = root.SelectSingleNode("/order/addresses");

            foreach (var item in consignments)
            {
                Console.WriteLine("pageStart: {0}, pageCount: {1}", item.StartPage, item.PageCount);

                if (item.PageCount < 1)
                    throw new DocumentException("The page count of consingnment is invalid, because the page count must be greater than or equal to 1. Page count: (" +
                                                item.PageCount + ").");

                node.AppendChild(xDoc.CreateElement("address"));
                node.LastChild.InnerXml = "<page_start>" + item.StartPage + "</page_start>" +
                                "<page_count>" + item.PageCount + "</page_count>";
            }
        }

        public static void SaveXML(string path)
        {
            xDoc.Save(path);
        }
    }
}
