/*
 * Wraps the proxy calls behind typed arguments: dates are DateTime, and no key or company
 * parameter appears.
 */
using System;

namespace PelteDex
{
	public interface ICHOProxyInteractor
	{
		string Request(string inputXml);
		string GetLastRosterUpdate(DateTime dateTime);
		string GetProfileSettings();
		string GetStatementDetailedRecordCount(string memberNumber, DateTime statementEndDate);
		byte[] GetPhoto(string imageName, string imageType, DateTime endDate, string memberNumber);
	}
}
