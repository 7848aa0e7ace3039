/*
 * Holds account-related values as public mutable fields, with no logic or validation.
 */
using System;

public class AccountModel {
    public String an;
    public String pwd;
    public int fm;
    public int result;
    public String sign;
    public String suid;
    public long time;
    public String url;
    public int useruid;
}
