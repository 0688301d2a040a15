CREATE TABLE Dict (DictCode TEXT PRIMARY KEY, DictName TEXT, ParentCode TEXT);
CREATE TABLE FAQ (FAQID INTEGER PRIMARY KEY, FAQTitle TEXT, FAQAnswer TEXT,
    OrderNumber INTEGER, FAQCategory TEXT);
INSERT INTO Dict VALUES ('01', 'FAQ分类', ''), ('0101', '账户', '01'), ('0102', '支付', '01'), ('0103', '其他', '01');
