CREATE TABLE "Customers" ("CustId" serial PRIMARY KEY, "Name" text, "Email" text, "Password" text);
CREATE TABLE "Admins" ("Email" text PRIMARY KEY, "Password" text);
CREATE TABLE "Items" ("ItemCode" serial PRIMARY KEY, "Category" text, "Price" text, "Pic" text);
INSERT INTO "Admins" VALUES ('admin@osp.com', 'admin');
