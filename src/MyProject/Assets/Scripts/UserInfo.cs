//Keeps track of FB name,email and phone of the player
public class UserInfo
{
	public static string FBId{get;set;}
	
	public static string Name{get;set;}
	
	public static string Email{get;set;}
	
	public static string Mobile{get;set;}
}
